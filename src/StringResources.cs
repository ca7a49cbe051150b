/*
 * Another name of the numbered-string lookup, used by the public classes; forwards to
 * StringLookup. The named members stand for messages whose texts are not part of this code base
 * and answer their own member names.
 */
internal static class StringResources
{
	public static string PdfDocumentSaveMethodStreamCannotBeNull => nameof(PdfDocumentSaveMethodStreamCannotBeNull);

	public static string PdfLinearizerErrorParsingPdfDocument => nameof(PdfLinearizerErrorParsingPdfDocument);

	public static string PdfDocautentIsSigned => nameof(PdfDocautentIsSigned);

	public static string sfz(int key)
	{
		return StringLookup.sfz(key);
	}

	public static string GetString(int key)
	{
		return StringLookup.GetString(key);
	}
}
