/*
 * How a destination shows its page. PdfDestination maps each value to the internal
 * DestinationFit by name: None keeps the location and zoom, the others fit the page or its bounding
 * box.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The destination fit mode.
	/// </summary>
	public enum PdfDestinationFitMode
	{
		/// <summary>Shows the location without changing the zoom.</summary>
		None,
		/// <summary>Fits the entire page in the window.</summary>
		EntirePage,
		/// <summary>Fits the page width in the window.</summary>
		EntirePageWidth,
		/// <summary>Fits the page height in the window.</summary>
		EntirePageHeight,
		/// <summary>Fits the page's bounding box in the window.</summary>
		BoundingBox,
		/// <summary>Fits the width of the page's bounding box in the window.</summary>
		BoundingBoxWidth,
		/// <summary>Fits the height of the page's bounding box in the window.</summary>
		BoundingBoxHeight
	}
}
