/*
 * The page mode after leaving full screen (the NonFullScreenPageMode entry). Cast to the
 * internal NativeFullScreenExitMode, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The viewer mode after exiting full screen.
	/// </summary>
	public enum PdfViewerFullScreenExitMode
	{
		/// <summary>Neither outlines nor thumbnails are shown.</summary>
		UseNone,
		/// <summary>The outline (bookmarks) panel is shown.</summary>
		UseOutlines,
		/// <summary>The thumbnails panel is shown.</summary>
		UseThumbs,
		/// <summary>The optional content (layers) panel is shown.</summary>
		UseOC
	}
}
