/*
 * How a docked template sits across the page. Cast to the internal AnchoringMode, so both keep
 * the same numbers; Stretch, the full page width, is the default.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The template anchoring.
	/// </summary>
	public enum PdfTemplateAnchoring
	{
		/// <summary>Stretched over the whole width.</summary>
		Stretch,
		/// <summary>Anchored at the left.</summary>
		Left,
		/// <summary>Anchored at the center.</summary>
		Center,
		/// <summary>Anchored at the right.</summary>
		Right
	}
}
