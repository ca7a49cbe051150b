/*
 * How the rendered page is trimmed: by its ink (non-background pixels) or by matching the
 * background color. Cast to the internal ContentTrimmingCode, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The content trimming mode.
	/// </summary>
	public enum ManagedContentTrimmingMode
	{
		/// <summary>Trims to the pixels that carry ink.</summary>
		Ink,
		/// <summary>Trims the area that matches the background color.</summary>
		ColorMatch
	}
}
