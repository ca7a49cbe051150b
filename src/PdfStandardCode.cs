/*
 * The PDF standard a document is written for, as the engine keeps it. Full is the plain format;
 * the others are the archival (PDF/A) and exchange (PDF/X) profiles.
 */
internal enum PdfStandardCode
{
	Full,
	PdfA,
	PdfX
}
