/*
 * Records where rendering stopped: the index of the last page used and the rectangle last occupied
 * on it. The parameterless constructor starts at page 0 with RectangleF.Empty, and both values can
 * still be set after construction.
 */
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal
{
	public class PdfRenderingResult
	{
		#region Fields

		private int lastIndex;
		private RectangleF lastRectangle;

		#endregion

		#region Construction Methods

		internal PdfRenderingResult()
		{
			this.PdfPageLastIndex = 0;
			this.PdfPageLastRectangle = RectangleF.Empty;
		}

		internal PdfRenderingResult(int pageIndex, RectangleF rectangle)
		{
			this.PdfPageLastIndex = pageIndex;
			this.PdfPageLastRectangle = rectangle;
		}
		#endregion

		#region Properties

		public int PdfPageLastIndex
		{
			get
			{
				int result = this.lastIndex;
				return result;
			}
			set
			{
				this.lastIndex = value;
			}
		}

		public RectangleF PdfPageLastRectangle
		{
			get
			{
				RectangleF result = this.lastRectangle;
				return result;
			}
			set
			{
				this.lastRectangle = value;
			}
		}
		#endregion
	}
}
