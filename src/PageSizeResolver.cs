/*
 * Resolves a named PdfPageSize to its width and height in points, taken from the ready-made
 * PdfCustomPageSize of the same name (A4 is 595.28 x 841.89).
 */
using SelectPdf.Universal;

internal static class PageSizeResolver
{
	/// <summary>
	/// Every named PdfPageSize member has a PdfCustomPageSize field of the same name; Custom has
	/// none, and its caller reads the custom size instead (A4 is returned for it here).
	/// </summary>
	internal static AssetIndex GetSize(PdfPageSize size)
	{
		System.Reflection.FieldInfo field = typeof(PdfCustomPageSize).GetField(size.ToString());
		PdfCustomPageSize named = field != null ? (PdfCustomPageSize)field.GetValue(null) : PdfCustomPageSize.A4;
		return new AssetIndex(named.Width, named.Height);
	}
}
