/*
 * The version of the e-invoice format whose metadata describes embedded invoice data; FacturX10 is
 * Factur-X 1.0. PdfDocument casts it to AttachmentProfile, so both keep the same numbers.
 */
internal enum FacturXProfile
{
	FacturX10
}
