/*
 * Carries the figures a conversion reports back: page counts before and after a page limit, the
 * rendered web page size, the PDF page size and scale factor, per-page render rectangles, page
 * details and console output. Public readers get the values through getters, while the converter
 * fills most of them through internal Set methods, so code outside the assembly cannot change
 * them. PdfPageLastIndex and PdfPageLastRectangle are the exception, since they have public
 * setters. Until a value is set, numbers read as zero and the rectangle array and page information
 * read as null.
 */
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal
{
	/// <summary>
	/// Contains HTML to PDF conversion results.
	/// </summary>
	public class HtmlToPdfResult
	{
		private int pdfPageCount;

		/// <summary>
		/// Compared with pdfPageCount, this shows whether a limit dropped pages: 12 here and 10 in
		/// pdfPageCount means two pages were cut.
		/// </summary>
		private int pdfPageCountBeforeLimit;

		private SizeF webPageSize;

		private SizeF pdfPageSize;

		/// <summary>
		/// Stays 0 until SetPdfPageScaleFactor runs, even though the usual value described for it
		/// is 1.
		/// </summary>
		private float pdfPageScaleFactor;

		/// <summary>
		/// Can be smaller than pdfPageCount when the last pages carry no web page content.
		/// </summary>
		private int pdfPageLastIndex;

		private RectangleF pdfPageLastRectangle;

		private RectangleF[] pdfPagesRectangles;

		private WebPageInformation webPageInformation;

		/// <summary>
		/// Starts empty rather than null, so ConsoleLog can be read without a null check when
		/// nothing was logged; SetConsoleLog can still store null.
		/// </summary>
		private string consoleLog = string.Empty;

		/// <summary>
		/// Returns the number of pages in the resulted PDF.
		/// </summary>
		public int PdfPageCount
		{
			get
			{
				return pdfPageCount;
			}
		}

		internal void SetPdfPageCount(int c)
		{
			pdfPageCount = c;
		}

		/// <summary>
		/// Returns the number of pages in the resulted PDF before a PDF page limit rule was applied.
		/// </summary>
		public int PdfPageCountBeforeLimit
		{
			get
			{
				return pdfPageCountBeforeLimit;
			}
		}

		internal void SetPdfPageCountBeforeLimit(int c)
		{
			pdfPageCountBeforeLimit = c;
		}

		/// <summary>
		/// Returns the HTML page width and height as rendered by the control.
		/// </summary>
		public SizeF WebPageSize
		{
			get
			{
				return webPageSize;
			}
		}

		internal void SetWebPageSize(SizeF c)
		{
			webPageSize = c;
		}

		/// <summary>
		/// Returns the smallest page size that can contain one page from the resulted PDF
		/// </summary>
		public SizeF PdfPageSize
		{
			get
			{
				return pdfPageSize;
			}
		}

		internal void SetPdfPageSize(SizeF c)
		{
			pdfPageSize = c;
		}

		/// <summary>
		/// Returns the factor used to scale the HTML page before rendering on PDF.
		/// The scale factor is generally 1, but since the web page is restricted to
		/// the PDF page width (and/or height), sometimes the factor can be less than 1.
		/// </summary>
		public float PdfPageScaleFactor
		{
			get
			{
				return pdfPageScaleFactor;
			}
		}

		internal void SetPdfPageScaleFactor(float c)
		{
			pdfPageScaleFactor = c;
		}

		/// <summary>
		/// Returns the last page index that contains information from web page on PDF (this may be smaller than PdfPageCount).
		/// </summary>
		public int PdfPageLastIndex
		{
			get
			{
				return pdfPageLastIndex;
			}
			// Unlike most members here, this setter is public, so any caller can overwrite the
			// reported last index.
			set
			{
				pdfPageLastIndex = value;
			}
		}

		/// <summary>
		/// Returns the last portion of the web page rendered on the last PDF page (this may be smaller than the PDF page size).
		/// </summary>
		public RectangleF PdfPageLastRectangle
		{
			get
			{
				return pdfPageLastRectangle;
			}
			// Public as well, so the reported last rectangle can be replaced from outside the
			// converter.
			set
			{
				pdfPageLastRectangle = value;
			}
		}

		/// <summary>
		/// Returns the PDF render rectangles for each page in the resulted PDF. Each rectangle represents
		/// the rendered portion of the web page.
		/// </summary>
		public RectangleF[] PdfPagesRectangles
		{
			get
			{
				return pdfPagesRectangles;
			}
		}

		/// <summary>
		/// Stores the given array reference itself, so the getter hands out that same array and
		/// changing its elements changes the stored result.
		/// </summary>
		internal void SetPdfPagesRectangles(RectangleF[] c)
		{
			pdfPagesRectangles = c;
		}

		/// <summary>
		/// Returns details about the converted web page.
		/// </summary>
		public WebPageInformation WebPageInformation
		{
			get
			{
				return webPageInformation;
			}
		}

		internal void SetWebPageInformation(WebPageInformation c)
		{
			webPageInformation = c;
		}

		/// <summary>
		/// Returns console messages logged during PDF creation.
		/// </summary>
		public string ConsoleLog
		{
			get
			{
				return consoleLog;
			}
		}

		internal void SetConsoleLog(string c)
		{
			consoleLog = c;
		}
	}
}
