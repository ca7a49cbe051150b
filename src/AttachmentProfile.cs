/*
 * The e-invoice format version as the engine takes it when it embeds invoice data; FacturX10 is
 * Factur-X 1.0. The numbers are those of FacturXProfile.
 */
internal enum AttachmentProfile
{
	FacturX10
}
