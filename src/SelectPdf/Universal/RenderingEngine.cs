/*
 * The engine that renders the web pages. Cast to the internal PdfRenderingEngine, so both keep the
 * same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The rendering engine.
	/// </summary>
	public enum RenderingEngine
	{
		/// <summary>The Chromium engine.</summary>
		Chromium
	}
}
