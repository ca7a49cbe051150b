/// <summary>
/// Creates a PdfStreamObject for a given length.
/// </summary>
internal delegate PdfStreamObject StreamFactory(long length);
