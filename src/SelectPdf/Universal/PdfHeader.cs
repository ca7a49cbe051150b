/*
 * Holds what is drawn at the top of pages: a height, flags for which pages show it, numbering
 * settings, and an ordered list of section elements. It is set up through its properties and Add.
 * Rendering code uses it through ISectionContainer, collecting items with GetArtifacts and drawing
 * each page with Draw. Just before drawing, every text element is given this header's first page
 * number and total pages offset, so numbering shown in the header follows these settings.
 */
using System.Collections.Generic;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Represents the header displayed at the top of the PDF pages.
    /// </summary>
    public class PdfHeader : ISectionContainer
    {
        /// <summary>
        /// Starts at 0, which leaves the total page count seen by text elements unchanged.
        /// </summary>
        private int totalPagesOffset;
        /// <summary>
        /// The header defaults to a height of 45, taller than the footer's 35. No setter in this
        /// class validates its value.
        /// </summary>
        private float height = 45;
        private bool displayOnOddPages = true;
        private bool displayOnEvenPages = true;
        private bool displayOnFirstPage = true;
        /// <summary>
        /// Stored as one-based. RenderElements subtracts 1 before passing it on.
        /// </summary>
        private int firstPageNumber = 1;
        /// <summary>
        /// Kept in insertion order, which is also the drawing order. Add does not reject null.
        /// </summary>
        internal List<PdfSectionElement> elements = new List<PdfSectionElement>();

        public PdfHeader()
        {
        }

        /// <summary>
        /// Gets or sets the header height.
        /// </summary>
        public float Height
        {
            get => this.height;
            set => this.height = value;
        }

        /// <summary>
        /// Gets or sets the number of the first page.
        /// </summary>
        public int FirstPageNumber
        {
            get => this.firstPageNumber;
            set => this.firstPageNumber = value;
        }

        /// <summary>
        /// Gets or sets the offset added to the total number of pages.
        /// </summary>
        public int TotalPagesOffset
        {
            get => this.totalPagesOffset;
            set => this.totalPagesOffset = value;
        }

        /// <summary>
        /// Gets or sets whether the header is displayed on the first page.
        /// </summary>
        public bool DisplayOnFirstPage
        {
            get => this.displayOnFirstPage;
            set => this.displayOnFirstPage = value;
        }

        /// <summary>
        /// Gets or sets whether the header is displayed on odd pages.
        /// </summary>
        public bool DisplayOnOddPages
        {
            get => this.displayOnOddPages;
            set => this.displayOnOddPages = value;
        }

        /// <summary>
        /// Gets or sets whether the header is displayed on even pages.
        /// </summary>
        public bool DisplayOnEvenPages
        {
            get => this.displayOnEvenPages;
            set => this.displayOnEvenPages = value;
        }

        /// <summary>
        /// Adds the specified section element to the header.
        /// </summary>
        public void Add(PdfSectionElement element)
        {
            this.elements.Add(element);
        }

        /// <summary>
        /// Builds a new list from each element's items, in element order. Null elements and null
        /// results are skipped, so a header with no elements gives an empty list.
        /// </summary>
        List<IRenderItem> ISectionContainer.GetArtifacts()
        {
            PdfSectionElement element = null;
            List<IRenderItem> artifacts = new List<IRenderItem>();
            foreach (PdfSectionElement elem in this.elements)
            {
                element = elem;

                IList<IRenderItem> a = element != null ? element.GetElements() : null;
                if (a != null)
                    artifacts.AddRange(a);
            }

            return artifacts;
        }

        /// <summary>
        /// Reachable only through the ISectionContainer interface. It forwards every argument
        /// unchanged to RenderElements.
        /// </summary>
        void ISectionContainer.Draw(IPdfCanvas canvas, float x, float y, int pageIndex, int pageCount, bool isOnOddPage)
        {
            this.RenderElements(canvas, x, y, pageIndex, pageCount, isOnOddPage);
        }

        internal void RenderElements(IPdfCanvas canvas, float x, float y, int pageIndex, int pageCount, bool isOnOddPage)
        {
            foreach (PdfSectionElement elem in this.elements)
            {
                if (elem == null)
                    continue;
                PdfTextSection ts = elem as PdfTextSection;
                if (ts != null)
                {
                    // For example, FirstPageNumber 3 gives index 2. The values are applied again
                    // each time the header is drawn, so later property changes affect the next
                    // page drawn.
                    ts.SetPageNumber(this.firstPageNumber - 1);
                    ts.SetTotalPages(this.totalPagesOffset);
                }
                // Text and non-text elements alike are drawn at the same x and y, with the
                // caller's page index, page count and odd-page flag.
                elem.DrawSection(canvas, x, y, pageIndex, pageCount, isOnOddPage);
            }
        }
    }
}
