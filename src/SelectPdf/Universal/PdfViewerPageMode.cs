/*
 * How the viewer opens the document (the PageMode entry). Cast to the internal PageMode, so both
 * keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The viewer page mode.
	/// </summary>
	public enum PdfViewerPageMode
	{
		/// <summary>Neither outlines nor thumbnails are shown.</summary>
		UseNone,
		/// <summary>The outline (bookmarks) panel is shown.</summary>
		UseOutlines,
		/// <summary>The thumbnails panel is shown.</summary>
		UseThumbs,
		/// <summary>Full screen, with no menu or window controls.</summary>
		FullScreen,
		/// <summary>The optional content (layers) panel is shown.</summary>
		UseOC,
		/// <summary>The attachments panel is shown.</summary>
		UseAttachments
	}
}
