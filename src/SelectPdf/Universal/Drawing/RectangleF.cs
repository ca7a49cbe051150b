/*
 * A rectangle in points given by its top-left corner and its size, as the public document and
 * conversion results report page areas.
 */
namespace SelectPdf.Universal.Drawing
{
	/// <summary>
	/// A rectangle with float coordinates.
	/// </summary>
	public struct RectangleF
	{
		/// <summary>
		/// The rectangle at 0, 0 with no size.
		/// </summary>
		public static readonly RectangleF Empty = new RectangleF();

		/// <summary>
		/// Creates a rectangle from its left, top, width and height.
		/// </summary>
		public RectangleF(float x, float y, float width, float height)
		{
			this.X = x;
			this.Y = y;
			this.Width = width;
			this.Height = height;
		}

		/// <summary>
		/// The left coordinate.
		/// </summary>
		public float X { get; set; }

		/// <summary>
		/// The top coordinate.
		/// </summary>
		public float Y { get; set; }

		/// <summary>
		/// The width.
		/// </summary>
		public float Width { get; set; }

		/// <summary>
		/// The height.
		/// </summary>
		public float Height { get; set; }
	}
}
