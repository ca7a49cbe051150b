/*
 * Exposes a document's pages as an indexable, enumerable collection over the page tree held by the
 * document's implementation. Public members first check that the document is not closed. Pages are
 * handed out through PdfPage.GetOrCreate, so the same content always gives the same wrapper with a
 * refreshed index. New pages take optional size, margins and orientation, each converted to the
 * tree's own types, with null passed on when a setting is not given. Contains and IndexOf match
 * pages by their underlying page objects. The indexer setter replaces a page by removing it and
 * then inserting at the same position.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SelectPdf.Universal {
    /// <summary>
    /// Represents a class that performs operations on a collections of PDF pages.
    /// </summary>
    public class PdfPageCollection : IEnumerable<PdfPage> {

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfPageCollection"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        internal PdfPageCollection(PdfDocument document) {
            // The document is fixed at construction; every page operation goes through its
            // implementation.
            _document = document;
        }

        /// <summary>
        /// Gets the page.
        /// </summary>
        /// <returns>The page.</returns>
        internal GraphicsState GetPageTree() {
            // The tree is fetched again on every call rather than cached, so each member sees its
            // current state.
            return Document.impl.GetPages();
        }

        /// <summary>
        /// The document
        /// </summary>
        private readonly PdfDocument _document;
        /// <summary>
        /// Gets the Document to which the current instance belongs.
        /// </summary>
        /// <value>The Document.</value>
        public PdfDocument Document {
            get {
                return _document;
            }
        }

        /// <summary>
        /// Gets the number of pages actually present in document.
        /// </summary>
        /// <value>The number of pages in document.</value>
        public int Count {
            get {
                // make sure document is not closed
                Document.impl.ThrowIfClosed();

                // Count reads the tree each time, so it reflects adds and removes immediately.
                return GetPageTree().Count();
            }
        }

        /// <summary>
        /// Gets the page with the specified index from document.
        /// </summary>
        /// <param name="index">The zero-based index of the page to get.</param>
        /// <returns>The page with the specified index from document.</returns>
        public PdfPage this[int index] {
            get {
                // make sure document is not closed
                Document.impl.ThrowIfClosed();

                // check that index is valid
                if (index < 0 || index >= Count) {
                    // Valid indexes run from 0 to Count minus 1. For example, with 3 pages, index
                    // 3 throws.
                    throw new ArgumentOutOfRangeException("index", "The index is out of range.");
                }
                // GetOrCreate stamps this index onto the wrapper, so a page read here reports the
                // position it was fetched from.
                return PdfPage.GetOrCreate(GetPageTree()[index], index);
            }
            set {
                // make sure document is not closed
                Document.impl.ThrowIfClosed();

                // check that value is valid
                if (value == null) {
                    throw new PdfDocumentException("Specified value cannot be null reference.");
                }

                // check that the page is not already closed
                if (Document.impl.IsClosed()) {
                    throw new PdfDocumentException("The page is already closed.");
                }

                // check that index is valid
                if (index < 0 || index >= Count) {
                    throw new ArgumentOutOfRangeException("index", "The index is out of range.");
                }

                // After RemoveAt the list is one page shorter, so Insert at the same index puts
                // the new page back in that slot. For example, with 5 pages, setting [4] leaves 4
                // pages after removal, and Insert accepts index 4 because it allows the page
                // count.
                RemoveAt(index);
                Insert(index, value);
            }
        }
        /// <summary>
        /// Adds an empty page to the document.
        /// </summary>
        /// <returns>The PdfPage object that represents the added page.</returns>
        public PdfPage Add() {
            // Every Add overload that creates a page routes through AddWithSettings, with null
            // meaning that setting is not given.
            return AddWithSettings(null, null, null);
        }

        /// <summary>
        /// Adds an empty page with custom margins to the document.
        /// </summary>
        /// <param name="pageMargins">The margins of the page.</param>
        /// <returns>The PdfPage object that represents the added page.</returns>
        public PdfPage Add(PdfMargins pageMargins) {
            return AddWithSettings(null, pageMargins, null);
        }

        /// <summary>
        /// Adds a page with a custom size and custom margins to the document.
        /// </summary>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="pageMargins">The margins of the page.</param>
        /// <returns>The PdfPage object that represents the added page.</returns>
        public PdfPage Add(PdfCustomPageSize pageSize, PdfMargins pageMargins) {
            return AddWithSettings(pageSize, pageMargins, null);
        }

        /// <summary>
        /// Adds a page with a custom size, custom margins or custom page orientation to the document.
        /// </summary>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="pageMargins">The margins of the page.</param>
        /// <param name="pageOrientation">Page orientation - portrait or landscape.</param>
        /// <returns>The PdfPage object that represents the added page.</returns>
        public PdfPage Add(PdfCustomPageSize pageSize, PdfMargins pageMargins, 
            PdfPageOrientation pageOrientation) {
            // The non-nullable orientation is lifted to a nullable value, so this overload always
            // passes an orientation to the tree.
            return AddWithSettings(pageSize, pageMargins, pageOrientation);
        }

        /// <summary>
        /// Adds a page with specified settings to the document.
        /// </summary>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="pageMargins">The margins of the page.</param>
        /// <param name="pageOrientation">Page orientation - portrait or landscape.</param>
        /// <returns>The PdfPage object that represents the added page.</returns>
        internal PdfPage AddWithSettings(PdfCustomPageSize pageSize, PdfMargins pageMargins, PdfPageOrientation? pageOrientation) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // add page to document
            return PdfPage.GetOrCreate(GetPageTree().AddPage(GetNullableSize(pageSize),
                GetNullableMargins(pageMargins), GetNullableOrientation(pageOrientation)), GetPageTree().Count() - 1);
        }

        /// <summary>
        /// Gets the size of the nullable.
        /// </summary>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>The nullable size</returns>
        private static AssetIndex? GetNullableSize(PdfCustomPageSize pageSize) {
            // A null size stays null; otherwise only the width and height are copied.
            return (pageSize == null) ? null : 
                new AssetIndex(pageSize.Width, pageSize.Height);
        }

        /// <summary>
        /// Gets the nullable margins.
        /// </summary>
        /// <param name="pageMargins">The page margins.</param>
        /// <returns>The margins.</returns>
        private static RectangleInset GetNullableMargins(PdfMargins pageMargins) {
            if (pageMargins == null) {
                return null;
            }
            // The sides are copied one by one from the PdfMargins. For example, PdfMargins(10, 20,
            // 30, 40), given as left, right, top, bottom, becomes an inset with left 10, top 30,
            // right 20 and bottom 40.
            RectangleInset margins = new RectangleInset();
            margins.SetLeft(pageMargins.Left);
            margins.SetTop(pageMargins.Top);
            margins.SetRight(pageMargins.Right);
            margins.SetBottom(pageMargins.Bottom);
            return margins;
        }

        /// <summary>
        /// Gets the nullable orientation.
        /// </summary>
        /// <param name="orientation">The orientation.</param>
        /// <returns>The orientation.</returns>
        private static OrientationValue? GetNullableOrientation(PdfPageOrientation? orientation) {
            // A missing orientation is passed on as null.
            if (!orientation.HasValue) {
                return null;
            }
            switch (orientation.Value) {
                case PdfPageOrientation.Portrait:
                    return OrientationValue.Portrait;
                // Any value other than Portrait maps to Landscape.
                default:
                    return OrientationValue.Landscape;
            }
        }

        /// <summary>
        /// Adds the specified existing page to document.
        /// </summary>
        /// <param name="existingPage">The page to add.</param>
        /// <returns>The zero-based index of the newly added page.</returns>
        public int Add(PdfPage existingPage) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // check that page value is valid
            if (existingPage == null) {
                throw new PdfDocumentException("Specified page cannot be null reference.");
            }

            // check the document state
            if (Document.impl.IsClosed()) {
                throw new PdfDocumentException("Only closed pages can be added to an opened document.");
            }

            // add the page to document
            GetPageTree().AddPage(existingPage.content);

            // get the index of page added
            return Document.impl.GetPdfPages().GetChildElements().Size() - 1;
        }

        /// <summary>
        /// Adds the specified pages to document.
        /// </summary>
        /// <param name="pages">The pages to add.</param>
        public void Add(PdfPage[] pages) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // check that specified pages are valid
            if (pages == null) {
                // A null array is rejected. A null entry inside the array fails in Add(PdfPage)
                // only when it is reached, so the pages before it stay added.
                throw new PdfDocumentException("Specified pages cannot be null reference.");
            }

            // iterate and add each page to document
            foreach (PdfPage p in pages) {
                // Pages are added in array order, and each one goes through its own checks.
                Add(p);
            }
        }

        /// <summary>
        /// Inserts a page at the specified index in the document.
        /// </summary>
        /// <param name="index">The zero-based index where the new page is inserted.</param>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="pageMargins">The margins of the page.</param>
        /// <param name="pageOrientation">Page orientation - portrait or landscape.</param>
        /// <returns>The PdfPage object that represents the inserted page.</returns>
        public PdfPage Insert(int index, PdfCustomPageSize pageSize, 
            PdfMargins pageMargins, PdfPageOrientation pageOrientation) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // insert new page in position
            return InsertWithSettings(index, pageSize, pageMargins, pageOrientation);
        }

        /// <summary>
        /// Inserts a page at the specified index in the document.
        /// </summary>
        /// <param name="index">The zero-based index where the new page is inserted.</param>
        /// <param name="pageSize">The size of the page.</param>
        /// <param name="pageMargins">The margins of the page.</param>
        /// <param name="pageOrientation">Page orientation - portrait or landscape.</param>
        /// <returns>The PdfPage object that represents the inserted page.</returns>
        internal PdfPage InsertWithSettings(int index, PdfCustomPageSize pageSize,
            PdfMargins pageMargins, PdfPageOrientation? pageOrientation) {
            // check that the page is not already closed
            if (Document.impl.IsClosed()) {
                throw new PdfDocumentException("The page is already closed.");
            }

            // check that index is valid
            if (index < 0 || index > Document.impl.GetPdfPages().GetChildElements().Size()) {
                // The upper bound counts the child elements of GetPdfPages. Index equal to that
                // size is allowed and places the page after the last one; for example, with 4
                // pages, indexes 0 to 4 are accepted.
                throw new ArgumentOutOfRangeException("index");
            }

            // insert new page in position
            return PdfPage.GetOrCreate(GetPageTree().AddPage(index, GetNullableSize(pageSize),
                GetNullableMargins(pageMargins), GetNullableOrientation(pageOrientation)), index);
        }

        /// <summary>
        /// Inserts an existing page to document at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index where the existing page should be inserted.</param>
        /// <param name="existingPage">The page to insert.</param>
        public void Insert(int index, PdfPage existingPage) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // check that page value is valid
            if (existingPage == null) {
                throw new PdfDocumentException("Specified page cannot be null reference.");
            }

            // check that the page is not already closed
            if (Document.impl.IsClosed()) {
                throw new PdfDocumentException("The page is already closed.");
            }

            // check that index is valid
            if (index < 0 || index > Document.impl.GetPdfPages().GetChildElements().Size()) {
                // The same range as in InsertWithSettings applies: 0 up to and including the
                // current page count.
                throw new ArgumentOutOfRangeException("index");
            }

            // insert the previous non open page to document
            GetPageTree().AddPage(index, existingPage.content);
        }

        /// <summary>
        /// Removes the PdfPage passed as parameter from the document.
        /// </summary>
        /// <param name="page">The page to remove.</param>
        public void Remove(PdfPage page) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // check that page value is valid
            if (page == null) {
                throw new PdfDocumentException("Specified page cannot be null reference.");
            }

            // remove the page from document
            GetPageTree().RemovePage(page.content);
        }

        /// <summary>
        /// Removes the PdfPage at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the page to remove.</param>
        public void RemoveAt(int index) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // check that index is valid
            if (index < 0 || index >= Count) {
                // The wrapper is fetched through the indexer, so the removal passes that page's
                // content to Remove.
                throw new ArgumentOutOfRangeException("index", "The index is out of range.");
            }

            // remove page from document
            Remove(this[index]);
        }

        /// <summary>
        /// Determines whether the collection contains the specified page.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <returns>True if found; false otherwise.</returns>
        public bool Contains(PdfPage page) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            if (page == null) {
                // A null page is reported as absent instead of throwing.
                return false;
            }

            // iterate and check that given page exists in current collection
            for (int i = 0; i < Count; i++) {
                // Pages are matched by the objects their contents return from GetPage, so two
                // wrappers over the same page match. Each step also re-reads Count and goes
                // through the indexer, which refreshes that wrapper's index.
                if (this[i].content.GetPage() == page.content.GetPage()) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches for the specified page and returns the zero-based index of the 
        /// first occurrence within the collection.
        /// </summary>
        /// <param name="page">The page to locate.</param>
        /// <returns>The zero-based index of the first occurrence of the page</returns>
        public int IndexOf(PdfPage page) {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            if (page == null) {
                // A null page gives -1, the same result as a page that is not found.
                return -1;
            }

            // iterate and check that given page exists in current collection
            for (int i = 0; i < Count; i++) {
                if (this[i].content.GetPage() == page.content.GetPage()) {
                    // Only the first matching position is returned.
                    return i;
                }
            }

            // else return -1 if not found in collection
            return -1;
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
        public IEnumerator<PdfPage> GetEnumerator() {
            // make sure document is not closed
            Document.impl.ThrowIfClosed();

            // Because this is an iterator, the closed check above runs on the first MoveNext, not
            // when GetEnumerator is called. Count is captured once, so pages added during
            // enumeration are not visited. If pages are removed, the indexer throws once i reaches
            // the new count.
            int count = Count;
            for (int i = 0; i < count; i++) {
                yield return this[i];
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An IEnumerator object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator() {
            // The non-generic enumerator forwards to the generic one, so both go through the same
            // checks.
            return GetEnumerator();
        }
    }
}
