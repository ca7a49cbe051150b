/*
 * Where a template is docked on the page. Cast to the internal DockingMode, so both keep the same
 * numbers; Top, the header's docking, is the default.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The template docking.
	/// </summary>
	public enum PdfTemplateDocking
	{
		/// <summary>Docked at the top of the page.</summary>
		Top,
		/// <summary>Docked at the bottom of the page.</summary>
		Bottom
	}
}
