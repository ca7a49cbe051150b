/*
 * The conformance level of the invoice data embedded in a document (Factur-X / ZUGFeRD levels).
 * PdfDocument casts it to ConformanceProfile, so both keep the same numbers.
 */
internal enum AttachmentData
{
	Minimum,
	BasicWL,
	Basic,
	En16931,
	Extended,
	XRechnung
}
