/*
 * The per-document holder PdfDocument.GetExtras creates once, on first use, for its embedded
 * files; it keeps the document that owns it (typed object, as the engine keeps its owner).
 */

internal sealed class DocumentExtras
{
	/// <summary>
	/// The PdfDocument this holder belongs to.
	/// </summary>
	internal readonly object owner;

	internal DocumentExtras(object owner)
	{
		this.owner = owner;
	}
}
