/*
 * A width and height in points, as the public text measuring and conversion results report sizes.
 */
namespace SelectPdf.Universal.Drawing
{
	/// <summary>
	/// A size with float width and height.
	/// </summary>
	public struct SizeF
	{
		/// <summary>
		/// Creates a size from its width and height.
		/// </summary>
		public SizeF(float width, float height)
		{
			this.Width = width;
			this.Height = height;
		}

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
