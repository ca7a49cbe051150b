/*
 * Wraps one page's content object as a drawable page. Header and footer flags, custom templates,
 * index, size, orientation, rotation and margins are read from and written to that content, so
 * every wrapper over it sees the same state. GetOrCreate caches the wrapper on the content, so the
 * collection hands back one PdfPage per page and refreshes its index each time. Setters for header
 * and footer state first call CheckModifiable on the content. Add checks that the document is not
 * closed, then validates the element through ProcessElement, then renders it.
 */
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal {
    /// <summary>
    /// Represents a class that performs operations on the document pages.
    /// </summary>
    public class PdfPage : PdfCanvas {

        /// <summary>
        /// The underlying page instance.
        /// </summary>
        internal readonly PageContent content;

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfPage"/> class.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="pageIndex">Index of the page.</param>
        internal PdfPage(PageContent page, int pageIndex) {
            // Content must be assigned first, because SetPageIndex writes the index into the
            // content.
            content = page;
            SetPageIndex(pageIndex);
        }

        /// <summary>
        /// The page behind a page object of the engine (a destination's page).
        /// </summary>
        internal PdfPage(DocumentRenderer page, int pageIndex) : this(((ViewHost)page).Page, pageIndex) {
        }

        /// <summary>
        /// Gets the canvas.
        /// </summary>
        /// <returns>The canvas.</returns>
        internal override IPdfCanvas Canvas { get {
            // Content without an underlying page yields a null canvas instead of an exception, so
            // callers of DataMatrixBarcode must handle null.
            if (content.GetPage() == null) {
                return null;
            }
            return content.GetPage().GetCanvas();
        } }

        /// <summary>
        /// Gets the PDF page.
        /// </summary>
        /// <value>The PDF page.</value>
        internal override ContentBase Content { get {
            return content;
        } }

        /// <summary>
        /// Gets the page index.
        /// </summary>
        /// <returns>The page index.</returns>
        internal int GetPageIndex() {
            return PageIndex;
        }

        /// <summary>
        /// Gets the client rectangle (area) of this page.
        /// </summary>
        /// <value>The client rectangle (area) of this page.</value>
        public override RectangleF ClientRectangle {
            // The client area is the rectangle from content.GetMargins taken field for field as
            // left, top, width and height. For example, a rectangle with left 20, top 30, width
            // 555 and height 782 gives RectangleF(20, 30, 555, 782).
            get {
                // get page margins
                Rect margins = content.GetMargins();

                // set client rectangle
                return new RectangleF(
                    margins.GetLeft(), 
                    margins.GetTop(), 
                    margins.GetWidth(), 
                    margins.GetHeight());
            }
        }

        /// <summary>
        /// Gets the Document to which the current instance belongs.
        /// </summary>
        /// <value>The Document to which the current instance belongs.</value>
        public PdfDocument Document {
            get {
                return GetDocument();
            }
        }

        /// <summary>
        /// Gets the Document to which the current instance belongs.
        /// </summary>
        /// <returns>The Document to which the current instance belongs.</returns>
        internal PdfDocument GetDocument() {
            // Content that is not attached to a document gives null. The result is also null when
            // the owner is not a PdfDocument, because of the as cast.
            if (content._pdfDocument == null) {
                return null;
            }
            return content._pdfDocument._owner as PdfDocument;
        }

        /// <summary>
        /// Gets the page margins.
        /// </summary>
        /// <value>The page margins.</value>
        public PdfMargins Margins {
            get {
                // A new PdfMargins is built from the content's insets on every read, so changing
                // the returned object does not change the page.
                RectangleInset margins = content.PageMargins();
                return new PdfMargins(margins.GetLeft(), margins.GetRight(), margins.GetTop(), margins.GetBottom());
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value that indicates whether to display the 
        /// header on the current document page. If HeaderTemplate is not set, 
        /// the document Header is shown instead.
        /// </summary>
        /// <value>A Boolean value specifying whether the header should 
        /// be displayed; false to hide it.</value>
        public bool DisplayHeader {
            get {
                return content._displayHeader;
            }
            set {
                // CheckModifiable runs before the flag is written, so if it throws, the flag keeps
                // its old value.
                content.CheckModifiable(StringResources.GetString(-1029298987));
                content._displayHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value that indicates whether to display the 
        /// footer on the current document page. If FooterTemplate is not set, 
        /// the document Footer is shown instead.
        /// </summary>
        /// <value>A Boolean value specifying whether the footer should 
        /// be displayed; false to hide it.</value>
        public bool DisplayFooter {
            get {
                return content._displayFooter;
            }
            set {
                // Same order as in DisplayHeader: if the check throws, the footer flag is left
                // unchanged.
                content.CheckModifiable(StringResources.GetString(-1029298995));
                content._displayFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom page header.
        /// </summary>
        /// <remarks>
        /// A PdfTemplate object defining the custom header. A null value returns null.
        /// </remarks>
        /// <value>The custom header.</value>
        public PdfTemplate CustomHeader {
            get {
                // The content stores the inner template; the PdfTemplate set earlier is read back
                // through the inner template's Owner.
                if (content._customHeaderTemplate == null) {
                    return null;
                }
                return (PdfTemplate)content._customHeaderTemplate.Owner;
            }
            set {
                content.CheckModifiable(StringResources.GetString(-1029298971));

                // first turn off previous custom header for document - if any
                if (content._customHeaderTemplate != null) {
                    // The old template is marked not applied before the new one is marked applied.
                    // Setting the same template again therefore ends with it applied, because the
                    // second step runs last.
                    content._customHeaderTemplate.SetIsApplied(false);
                }

                // set custom header to current value and turn it on for document
                if (value != null) {
                    value.templateOptions.SetIsApplied(true);
                }
                // A null value clears the custom header. The content keeps the inner _template,
                // not the PdfTemplate itself.
                content._customHeaderTemplate = value == null ? null : value.templateOptions;
            }
        }
        /// <summary>
        /// Gets or sets the custom page footer.
        /// </summary>
        /// <remarks>
        /// A PdfTemplate object defining the custom footer. A null value returns null.
        /// </remarks>
        /// <value>The custom footer.</value>
        public PdfTemplate CustomFooter {
            get {
                if (content._customFooterTemplate == null) {
                    return null;
                }
                return (PdfTemplate)content._customFooterTemplate.Owner;
            }
            set {
                content.CheckModifiable(StringResources.GetString(-1029299175));

                // first turn off previous custom footer for document - if any
                if (content._customFooterTemplate != null) {
                    // Same sequence as CustomHeader: the modifiable check runs first, then the old
                    // footer is unmarked, the new one is marked, and a null value clears the
                    // footer.
                    content._customFooterTemplate.SetIsApplied(false);
                }

                // set custom footer to current value and turn it on for document
                if (value != null) {
                    value.templateOptions.SetIsApplied(true);
                }
                content._customFooterTemplate = value == null ? null : value.templateOptions;
            }
        }

        /// <summary>
        /// Gets the zero-based index of this document page.
        /// </summary>
        /// <value>The zero-based index of this document page.</value>
        public int PageIndex { 
            get {
                // The index lives on the content and holds whatever SetPageIndex last stored. It
                // is refreshed each time the page is obtained through GetOrCreate.
                return content._pageIndex;
            }
        }

        /// <summary>
        /// Sets the page index.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        internal void SetPageIndex(int pageIndex) {
            content._pageIndex = pageIndex;
        }

        /// <summary>
        /// Gets the size of the page.
        /// </summary>
        /// <value>The size of the page.</value>
        public PdfCustomPageSize PageSize {
            get {
                // get height and width
                AssetIndex rectangle = content.GetPage().GetSize();
                float width = rectangle.GetWidth();
                rectangle = content.GetPage().GetSize();
                // A new PdfCustomPageSize is returned, so changing it does not resize the page.
                return new PdfCustomPageSize(width, rectangle.GetHeight());
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the document page.
        /// </summary>
        /// <remarks>
        /// Changes are possible only after the document page was added and did not contain any content yet.
        /// </remarks>
        /// <value>The orientation of the page.</value>
        public PdfPageOrientation Orientation {
            get {
                // get page size
                AssetIndex rectangle = content.GetPage().GetSize();
                // The page is Landscape only when its width is strictly greater than its height. A
                // square page, for example 612 by 612, reports Portrait.
                if (rectangle.GetWidth() > rectangle.GetHeight()) {
                    return PdfPageOrientation.Landscape;
                } else {
                    return PdfPageOrientation.Portrait;
                }
            }
            set {
                ViewHost pdfPageImpl = content.GetPage() as ViewHost;
                // Orientation can be set only when the content's page is a ViewHost that still has
                // a queue writer; in every other case this throws.
                if (pdfPageImpl == null || pdfPageImpl.GetQueueWriter() == null) {
                    throw new PdfDocumentException(
                        "Page orientation cannot be changed after the page contains some content.");
                }
                // Any value other than Landscape is mapped to Portrait.
                pdfPageImpl.GetQueueWriter().GetAlternateImpl().SetPageOrientation(
                    (value == PdfPageOrientation.Landscape) ? OrientationValue.Landscape : OrientationValue.Portrait);
            }
        }

        /// <summary>
        /// Gets the rotation of the document page.
        /// </summary>
        /// <value>The rotation of the page.</value>
        public PdfPageRotation Rotation {
            get {
                // The stored integer is cast straight to the enum, so the enum's values must match
                // the integers the content keeps.
                return (PdfPageRotation)content.GetRotation();
            }
            set {
                content.SetRotation((int)value);
            }
        }

        /// <summary>
        /// Gets the instance for the given page.
        /// </summary>
        /// <param name="page">The PDF page for which to get the instance</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <returns>The instance for the given page.</returns>
        internal static PdfPage GetOrCreate(PageContent page, int pageIndex) {
            PdfPage pdfPage = null;
            // An existing wrapper cached on the content is reused, so repeated lookups of one page
            // return the same object.
            pdfPage = page._pdfPage as PdfPage;
            if (pdfPage == null) {
                pdfPage = new PdfPage(page, pageIndex);
            }
            // The wrapper is stored back on the content so the next call finds it.
            page._pdfPage = pdfPage;
            // The index is written on every call, even for a reused wrapper, so it always reflects
            // the position the caller passed in.
            pdfPage.SetPageIndex(pageIndex);

            return pdfPage;
        }

        /// <summary>
        /// Adds an element to the current document page.
        /// </summary>
        /// <param name="element">An element to add.</param>
        /// <returns>An object containing information that is collected while rendering the element, such as bounds of 
        /// the rendered element, number of pages used etc.</returns>
        public override PdfRenderingResult Add(PdfPageElement element) {
            // throw exc if doc is closed
            PdfDocument doc = GetDocument();
            // A page not attached to a document skips the closed check but is still validated and
            // rendered.
            if (doc != null) {
                doc.impl.ThrowIfClosed();
            }

            // add element do current page;
            ProcessElement(element);

            // Rendering happens only after ProcessElement has returned without throwing.
            return RenderElement(element);
        }

        /// <summary>
        /// Gets the PDF document.
        /// </summary>
        /// <returns>The PDF document.</returns>
        internal override PdfDocument CanvasDocument { get {
            return GetDocument();
        } }

        /// <summary>
        /// Handles the page element tagged PDF conditions.
        /// </summary>
        /// <param name="element">The element.</param>
        private void HandlePageElementTaggedPdfConditions(PdfPageElement element) {
            PdfDocument document = GetDocument();
            // The tag checks apply only when the page belongs to a document that creates tagged
            // PDF.
            if (document == null || !document.impl.IsCreateTaggedPdf()) {
                return;
            }

            // Hidden elements and elements that already carry a tag pass.
            if (element.IsHidden() || element.GetTag().HasValue) {
                return;
            }
            // Elements that can split, or are not visible, also pass. Only a visible, unhidden,
            // untagged element that cannot split reaches the throw below.
            if (element.CanSplit() || !element.IsVisible()) {
                return;
            }

            // The error is built from ErrorCode.ElementNeedsTag with the element's type name as
            // its argument. The element's structure entry is removed while the exception is
            // created, and the returned exception is then thrown.
            throw content._pdfDocument._pdfStructures.GetElementStructures().RemoveElementStructureAndThrowException(
                content._pdfDocument._pdfStructures.GetResourceResolver(
                ErrorCode.ElementNeedsTag, new object[] { element.GetType().Name }));
        }

        /// <summary>
        /// Adds the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        internal override void ProcessElement(PdfPageElement element) {
            // The null check must come first, because the tag checks call methods on the element.
            if (element == null) {
                throw new PdfDocumentException("Element to add to page is null reference.");
            }
            HandlePageElementTaggedPdfConditions(element);
        }
    }
}
