/*
 * Settings shared by every converter in the process. Converters and HTML sections that have no
 * rendering engine of their own read RenderingEngine from here on each use.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// Global properties of the library.
	/// </summary>
	public static class GlobalProperties
	{
		/// <summary>
		/// The rendering engine used where a converter or section sets none; Chromium by default.
		/// </summary>
		public static RenderingEngine RenderingEngine { get; set; } = RenderingEngine.Chromium;
	}
}
