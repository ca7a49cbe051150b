/*
 * When the rendering engine is started: on the first conversion (Automatic, the default) or by
 * an explicit call (Manual).
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The rendering engine startup mode.
	/// </summary>
	public enum HtmlToPdfStartupMode
	{
		/// <summary>Started by the first conversion.</summary>
		Automatic,
		/// <summary>Started by an explicit call.</summary>
		Manual
	}
}
