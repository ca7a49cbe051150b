/*
 * A point in points, as the public destinations report their location on a page.
 */
namespace SelectPdf.Universal.Drawing
{
	/// <summary>
	/// A point with float coordinates.
	/// </summary>
	public struct PointF
	{
		/// <summary>
		/// Creates a point from its coordinates.
		/// </summary>
		public PointF(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}

		/// <summary>
		/// The x coordinate.
		/// </summary>
		public float X { get; set; }

		/// <summary>
		/// The y coordinate.
		/// </summary>
		public float Y { get; set; }
	}
}
