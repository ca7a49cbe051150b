/*
 * Keeps an ordered list of the fonts one PdfDocument uses, and a list can be read by index. It is
 * tied to the document given at construction. Each Add overload either builds a font through a
 * PdfFont factory and appends it, or appends a font that was built elsewhere. The factory
 * overloads first call the document state's EnsureNotInitialized, so a throw there leaves the list
 * unchanged. Lookup, removal, insertion and enumeration all work on the same backing List, which
 * keeps insertion order and allows duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Represents a collection of fonts used in the PDF document.
    /// </summary>
    public class PdfFontCollection : IEnumerable<PdfFont>
    {
        /// <summary>
        /// The owning document is fixed at construction and is never null, because the constructor
        /// rejects null.
        /// </summary>
        private readonly PdfDocument document;
        /// <summary>
        /// Holds the fonts in insertion order. Nothing here checks for duplicates, so the same font
        /// object can appear more than once.
        /// </summary>
        private readonly List<PdfFont> fonts = new List<PdfFont>();

        /// <summary>
        /// This constructor is internal, so only code in this assembly can create a collection. A
        /// null document throws before any field is set.
        /// </summary>
        internal PdfFontCollection(PdfDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            this.document = document;
        }

        /// <summary>
        /// Gets the PDF document the collection belongs to.
        /// </summary>
        public PdfDocument Document => this.document;

        /// <summary>
        /// Gets the number of fonts in the collection.
        /// </summary>
        public int Count => this.fonts.Count;

        /// <summary>
        /// Gets the font at the given index.
        /// </summary>
        /// <param name="index">Index of the font in the collection.</param>
        public PdfFont this[int index]
        {
            get
            {
                // The range is checked here so the exception message names the font index. With 3
                // fonts, indexes 0 to 2 are valid and index 3 throws.
                if (index < 0 || index >= this.fonts.Count)
                    throw new ArgumentOutOfRangeException("index", "Font index is out of range.");
                return this.fonts[index];
            }
        }

        /// <summary>
        /// Adds a standard PDF font to the collection and returns it.
        /// </summary>
        public PdfFont Add(PdfStandardFont stdFont)
        {
            // This check runs before the font is created, so if the document state refuses the
            // change, no font is built and nothing is added.
            this.document.impl.EnsureNotInitialized();
            // Every factory overload in this class passes the same value 10 as the second
            // argument.
            PdfFont font = PdfFont.CreateStandardFont(stdFont, 10);
            this.fonts.Add(font);
            return font;
        }

        /// <summary>
        /// Adds a CJK font to the collection and returns it.
        /// </summary>
        public PdfFont Add(PdfStandardCJKFont stdCJKFont)
        {
            this.document.impl.EnsureNotInitialized();
            PdfFont font = PdfFont.CreateCJKFont(stdCJKFont, 10);
            this.fonts.Add(font);
            return font;
        }

        /// <summary>
        /// Adds a font loaded from a file to the collection and returns it.
        /// </summary>
        public PdfFont Add(string fontFilename)
        {
            this.document.impl.EnsureNotInitialized();
            PdfFont font = PdfFont.CreateFromFile(fontFilename, 10);
            this.fonts.Add(font);
            return font;
        }

        /// <summary>
        /// Adds a font to the collection and returns it. The font is loaded from a buffer.
        /// </summary>
        public PdfFont Add(byte[] fontData)
        {
            this.document.impl.EnsureNotInitialized();
            PdfFont font = PdfFont.CreateFromBytes(fontData, 10);
            this.fonts.Add(font);
            return font;
        }

        /// <summary>
        /// Adds a font to the collection and returns it. The font is loaded from a stream.
        /// </summary>
        public PdfFont Add(Stream fontStream)
        {
            this.document.impl.EnsureNotInitialized();
            PdfFont font = PdfFont.CreateFromStream(fontStream, 10);
            this.fonts.Add(font);
            return font;
        }

        /// <summary>
        /// Adds the specified font to this collection and returns it.
        /// </summary>
        public PdfFont Add(PdfFont font)
        {
            // Appends the given instance as it is, with no document state check, so the same
            // object can be added more than once.
            if (font == null)
                throw new ArgumentNullException("font");

            this.fonts.Add(font);
            return font;
        }

        /// <summary>
        /// Adds a system font to the collection and returns it.
        /// </summary>
        public PdfFont Add(PdfSystemFont systemFont)
        {
            if (systemFont == null)
                throw new ArgumentNullException("systemFont");

            // The null check runs first, so a null argument throws ArgumentNullException even when
            // the state check would also fail.
            this.document.impl.EnsureNotInitialized();
            PdfFont font = PdfFont.CreateFromSystemFont(systemFont);
            this.fonts.Add(font);
            return font;
        }

        /// <summary>
        /// Adds a system font to the collection and returns it. The font must be embedded.
        /// </summary>
        public PdfFont Add(PdfSystemFont systemFont, bool embedFont)
        {
            if (systemFont == null)
                throw new ArgumentNullException("systemFont");

            // Only true is accepted. False throws before anything is added, and true hands off to
            // the single-argument overload, which runs the state check.
            if (!embedFont)
                throw new PdfDocumentException("System fonts cannot be used in the PDF document without embedding them.");

            return this.Add(systemFont);
        }

        /// <summary>
        /// Adds multiple fonts to the collection.
        /// </summary>
        public void Add(PdfFont[] fonts)
        {
            if (fonts == null)
                throw new ArgumentNullException("fonts");

            // Fonts are added one at a time, so a null element throws partway through and the
            // fonts before it stay in the collection. For [a, null, b], only a is kept.
            foreach (PdfFont font in fonts)
                this.Add(font);
        }

        /// <summary>
        /// Determines whether the given font object is in the collection or not.
        /// </summary>
        /// <returns>True if the object is found in the collection.</returns>
        public bool Contains(PdfFont font)
        {
            // Null returns false without searching. Otherwise the search uses List equality, so it
            // matches whatever PdfFont treats as equal.
            if (font == null)
                return false;
            return this.fonts.Contains(font);
        }

        /// <summary>
        /// Gets the index of the specified font in this collection.
        /// </summary>
        public int IndexOf(PdfFont font)
        {
            if (font == null)
                return -1;
            // Returns the position of the first match, or -1 for null or for a font that is not in
            // the list.
            return this.fonts.IndexOf(font);
        }

        /// <summary>
        /// Removes the specified font from this collection.
        /// </summary>
        public void Remove(PdfFont font)
        {
            if (font == null)
                throw new ArgumentNullException("font");
            // Removes only the first occurrence. A font that is not in the collection is ignored
            // without an error.
            this.fonts.Remove(font);
        }

        /// <summary>
        /// Inserts the specified font to this collection, at a given index.
        /// </summary>
        public void Insert(int index, PdfFont font)
        {
            if (font == null)
                throw new ArgumentNullException("font");

            // Count itself is a valid index and appends at the end. With 2 fonts, index 2 adds a
            // third font and index 3 throws.
            if (index < 0 || index > this.fonts.Count)
                throw new ArgumentOutOfRangeException("index");

            this.fonts.Insert(index, font);
        }

        /// <inheritdoc/>
        public IEnumerator<PdfFont> GetEnumerator()
        {
            // The list's struct enumerator is boxed into the interface. If the collection changes
            // during a foreach, the next step throws.
            return this.fonts.GetEnumerator();
        }

        /// <summary>
        /// This is the non-generic form that IEnumerable requires, and it returns the same generic
        /// enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
