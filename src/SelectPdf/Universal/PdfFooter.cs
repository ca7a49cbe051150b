/*
 * Holds what is drawn at the bottom of pages: a height, flags for which pages show it, numbering
 * settings, and an ordered list of section elements. Callers set it up through the properties and
 * Add. The renderer then reaches it through ISectionContainer, collecting render items with
 * GetArtifacts and drawing each page with Draw. Before each element is drawn, text elements
 * receive the footer's first page number and total pages offset, so page numbers in the footer
 * follow these settings.
 */
using System.Collections.Generic;

namespace SelectPdf.Universal
{
    /// <summary>
    /// Represents the footer displayed at the bottom of the PDF pages.
    /// </summary>
    public class PdfFooter : ISectionContainer
    {
        /// <summary>
        /// Defaults to 0, so text elements get the total page count unchanged unless this is set.
        /// </summary>
        private int totalPagesOffset;
        /// <summary>
        /// The default height is 35. None of the setters in this class check their values.
        /// </summary>
        private float height = 35;
        private bool displayOnOddPages = true;
        private bool displayOnEvenPages = true;
        private bool displayOnFirstPage = true;
        /// <summary>
        /// Starts at 1. RenderElements turns it into a zero-based index by subtracting 1.
        /// </summary>
        private int firstPageNumber = 1;
        /// <summary>
        /// Elements are drawn in the order they were added. Add accepts any value, including null.
        /// </summary>
        internal List<PdfSectionElement> elements = new List<PdfSectionElement>();

        public PdfFooter()
        {
        }

        /// <summary>
        /// Gets or sets the footer height.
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
        /// Gets or sets whether the footer is displayed on the first page.
        /// </summary>
        public bool DisplayOnFirstPage
        {
            get => this.displayOnFirstPage;
            set => this.displayOnFirstPage = value;
        }

        /// <summary>
        /// Gets or sets whether the footer is displayed on odd pages.
        /// </summary>
        public bool DisplayOnOddPages
        {
            get => this.displayOnOddPages;
            set => this.displayOnOddPages = value;
        }

        /// <summary>
        /// Gets or sets whether the footer is displayed on even pages.
        /// </summary>
        public bool DisplayOnEvenPages
        {
            get => this.displayOnEvenPages;
            set => this.displayOnEvenPages = value;
        }

        /// <summary>
        /// Adds the specified section element to the footer.
        /// </summary>
        public void Add(PdfSectionElement element)
        {
            this.elements.Add(element);
        }

        /// <summary>
        /// Flattens the items of every element into one new list, in element order. Null elements
        /// and elements that return no list are skipped, so a footer with no elements gives an
        /// empty list.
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
        /// This explicit interface member is reached only through ISectionContainer. It passes
        /// everything unchanged to RenderElements, which internal code can call directly.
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
                    // FirstPageNumber 1 gives index 0, and 5 gives index 4. These values are set
                    // again on every draw, so a change to the footer takes effect on the next page
                    // drawn.
                    ts.SetPageNumber(this.firstPageNumber - 1);
                    ts.SetTotalPages(this.totalPagesOffset);
                }
                // Every element, text or not, is drawn with the same position, page index, page
                // count and odd-page flag that were passed in.
                elem.DrawSection(canvas, x, y, pageIndex, pageCount, isOnOddPage);
            }
        }
    }
}
