/*
 * Wraps a native font handle in a public font type. Static factories build the handle from a
 * standard family, a CJK family, a TrueType file, stream or byte array, or a system font name, and
 * pass it to a private constructor. After that, every property read, style change and text
 * measurement is forwarded to that one handle, and this class keeps no copies of size or style.
 * Clone wraps the handle's own Clone result in a new PdfFont. GetSystemFont rebuilds a system-font
 * description from the handle's name, size and style when the handle has a system font name.
 */
using SelectPdf.Universal.Drawing;
using System;
using System.IO;
using System.Linq;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Provides a font object for displaying text.
    /// </summary>
    public class PdfFont
    {
        /// <summary>
        /// The single piece of state. It is readonly, so a PdfFont stays bound to one handle, and
        /// its setters change that handle rather than replacing it.
        /// </summary>
        internal readonly FontHandle NativeFont;

        // creates a new pdf font info object
        internal PdfFont(FontBase font)
        {
            // Wraps an existing inner font object in a new handle, with the same
            // DefaultValues.Standard argument that every factory method passes.
            NativeFont = new FontHandle(font, DefaultValues.Standard);
        }

        /// <summary>
        /// Used by the factories and by Clone, which already have a handle to wrap.
        /// </summary>
        private PdfFont(FontHandle font)
        {
            NativeFont = font;
        }

        // gets the font info
        internal FontBase GetFontObject()
        {
            return NativeFont.GetFont();
        }

        /// <summary>
        /// Gets the display name of the typeface (read only).
        /// </summary>
        public string FontFamily
        {
            get
            {
                return NativeFont.GetFamilyName();
            }
        }

        /// <summary>
        /// Gets the height of the font (read only).
        /// </summary>
        public float Height
        {
            get
            {
                return NativeFont.GetHeight();
            }
        }

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        public float Size
        {
            get
            {
                return NativeFont.GetSize();
            }
            set
            {
                // Writes the size to the handle; no size is kept in this class, so the Size getter
                // always reports the handle's current value.
                NativeFont.SetSize(value);
            }
        }

        /// <summary>
        /// Gets the standard font family of this pdf font.
        /// </summary>        
        public PdfStandardFont FontBaseFamily
        {
            get
            {
                // The handle's standard font is nullable. When it has none, Helvetica is returned
                // instead of null, so a caller cannot tell a real Helvetica font from a font with
                // no standard family.
                if (NativeFont.GetStandardFont() == null)
                {
                    return PdfStandardFont.Helvetica;
                }
                // The handle's value is cast to PdfStandardFont by number, so the two enums must
                // stay aligned.
                return (PdfStandardFont)NativeFont.GetStandardFont().Value;
            }
        }

        /// <summary>
        /// Gets or sets if this font is underline.
        /// </summary>
        public bool IsUnderline
        {
            get
            {
                return NativeFont.GetUnderline();
            }
            set
            {
                NativeFont.SetUnderline(value);
            }
        }

        /// <summary>
        /// Gets or sets if this font is unitrikeoutlined.
        /// </summary>
        public bool IsStrikeout
        {
            get
            {
                return NativeFont.GetStrikeout();
            }
            set
            {
                NativeFont.SetStrikeout(value);
            }
        }

        /// <summary>
        /// Static: the layout data comes from FontHandle as a type, not from this font instance.
        /// </summary>
        internal static LayoutData GetFontInfo()
        {
            return FontHandle.GetLayoutData();
        }

        /// <summary>
        /// Returns the width (in document points) of the desired char.
        /// </summary>
        /// <param name="c">The char for which to get the width.</param>
        public float GetCharWidth(char c)
        {
            return NativeFont.GetCharWidth(c);
        }
        
        /// <summary>
        /// Returns the width (in document points) of a string, including space for all chars in that string. The actual width could be bigger when drawing using a PdfTextElement because text can be automatically wrapped to a new line when it exceeds the element width.
        /// </summary>
        /// <param name="text">The string for which to get the width.</param>
        public float GetTextWidth(string text)
        {
            return NativeFont.GetTextWidth(text);
        }

        /// <summary>
        /// Returns the size (in document points) of a string, including space for all chars in that string. This function is meant for short strings (for example: one word). The actual size could be bigger when drawing using a PdfTextElement because text can be automatically wrapped to a new line when it exceeds the element width.
        /// </summary>
        /// <param name="text">The string for which to get the size.</param>
        public SizeF GetTextSize(string text)
        {
            // The handle returns its own dimension type; its width and height are copied into the
            // library's SizeF.
            AssetIndex size = NativeFont.GetTextSize(text);

            return new SizeF(size.GetWidth(), size.GetHeight());
        }

        /// <summary>
        /// Returns the object storing the system-dependent font if this pdf font is based on a system font or null otherwise.
        /// </summary>
        public PdfSystemFont GetSystemFont()
        {
            // A non-null system font name is the only test for a system-based font. The
            // PdfSystemFont is built anew on each call from the name, the current size and the
            // style.
            if (NativeFont.GetSystemFontName() != null)
            {
                // The style is cast from the handle's value to PdfFontStyle by number.
                return new PdfSystemFont(NativeFont.GetSystemFontName(),
                NativeFont.GetSize(), (PdfFontStyle)NativeFont.GetStyle());
            }
            return null;
        }

        /// <summary>
        /// Creates a clone of this pdf font.
        /// </summary>
        /// <param name="document">The document used to clone this font.</param>
        public PdfFont Clone(PdfDocument document)
        {
            // Wraps the result of the handle's Clone in a new PdfFont through the private
            // constructor.
            return new PdfFont(NativeFont.Clone());
        }

        /// <summary>
        /// Creates a new PdfFont object from a standard font family.
        /// </summary>
        /// <param name="fontFamily">The standard font family.</param>
        /// <param name="size">Size of font.</param>
        public static PdfFont CreateStandardFont(PdfStandardFont fontFamily, float size)
        {
            // The public enum is cast to StandardFontType by numeric value. There is no range
            // check, so any value goes straight to the handle.
            return new PdfFont(FontHandle.CreateStandard((StandardFontType)fontFamily, size, DefaultValues.Standard));
        }

        /// <summary>
        /// Creates a new PdfFont object from a standard CJK font family.
        /// </summary>
        /// <param name="cjkFontFamily">The CJK font family.</param>
        /// <param name="size">Size of font.</param>
        public static PdfFont CreateCJKFont(PdfStandardCJKFont cjkFontFamily, float size)
        {
            // The CJK family reaches the handle as a plain int, not as an enum.
            return new PdfFont(FontHandle.CreateCjk((int)cjkFontFamily, size, DefaultValues.Standard));
        }

        /// <summary>
        /// Creates a new PdfFont object. Creates a new PdfFont object. Only TrueType (ttf) fonts are supported.
        /// </summary>
        /// <param name="fontFile">The .ttf font file.</param>
        /// <param name="size">Size of font.</param>
        public static PdfFont CreateFromFile(string fontFile, float size)
        {
            // The path is passed to the handle unchanged; this method makes no check on the file's
            // existence or type.
            return new PdfFont(FontHandle.CreateFromFile(fontFile, size, DefaultValues.Standard));
        }

        /// <summary>
        /// Creates a new PdfFont object from a stream containing .ttf font data.
        /// </summary>
        /// <param name="fontStream">Stream which contains the .ttf font data.</param>
        /// <param name="size">Size of font.</param>
        public static PdfFont CreateFromStream(Stream fontStream, float size)
        {
            // The stream is handed over as given; this method does not read, rewind or dispose it.
            return new PdfFont(FontHandle.CreateFromStream(fontStream, size, DefaultValues.Standard));
        }

        /// <summary>
        /// Creates a new PdfFont object from an array containing .ttf font data.
        /// </summary>
        /// <param name="fontData">Array containing the .ttf font data.</param>
        /// <param name="size">Size of font.</param>
        public static PdfFont CreateFromBytes(byte[] fontData, float size)
        {
            // Unlike the file and stream factories, this one passes an explicit Regular style flag
            // to the handle.
            return new PdfFont(FontHandle.CreateFromBytes(fontData, size, FontStyleFlags.Regular, DefaultValues.Standard));
        }

        /// <summary>
        /// Creates a new PdfFont object based on the default underlying system font with the specified font family name. This will only work on systems that support System.Drawing (e.g. not iOS).
        /// </summary>
        /// <param name="familyName">Font family name</param>
        /// <param name="size">Size of font.</param>
        public static PdfFont CreateFromSystemFont(string familyName, float size)
        {
            // Delegates to the three-argument overload with Regular style, so both overloads share
            // one creation path.
            return CreateFromSystemFont(familyName, size, PdfFontStyle.Regular);
        }

        /// <summary>
        /// Creates a new PdfFont object based on the default underlying system font with the specified font family name. This will only work on Windows operating systems.
        /// </summary>
        /// <param name="familyName">Font family name</param>
        /// <param name="size">Size of font.</param>
        /// <param name="style">Style of font.</param>
        public static PdfFont CreateFromSystemFont(string familyName, float size, PdfFontStyle style)
        {
            // PdfFontStyle is cast to FontStyleFlags by number, so the two enums must share
            // values. Combined style bits pass through as they are.
            return new PdfFont(FontHandle.CreateFromSystemFont(familyName, size, (FontStyleFlags)style, DefaultValues.Standard));
        }

        /// <summary>
        /// Creates a new PdfFont object based on the specified PdfSystemFont object.
        /// </summary>
        /// <param name="systemFont">The object that specifies the system-dependent font.</param>
        public static PdfFont CreateFromSystemFont(PdfSystemFont systemFont)
        {
            // Checked up front because reading the family, size and style below needs an instance.
            if (systemFont == null)
            {
                throw new ArgumentNullException("systemFont cannot be null");
            }
            // Unpacks the family name, size and style and reuses the overload above. The object
            // GetSystemFont returns therefore rebuilds a font from the same three values.
            return CreateFromSystemFont(systemFont.FamilyName, systemFont.Size, systemFont.Style);
        }

        internal FontBase GetFontObject(bool asSymbol)
        {
            // Passes the asSymbol choice to the handle; the parameterless GetFontObject calls
            // GetFont on the handle instead.
            return NativeFont.GetFontObject(asSymbol);
        }
    }
}
