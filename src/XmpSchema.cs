/*
 * XmpSchema: the enum XmpSchema (DublinCoreSchema, BasicSchema, RightsManagementSchema, BasicJobTicketSchema, PagedTextSchema, PDFSchema, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum XmpSchema : int
{
    DublinCoreSchema = 0,
    BasicSchema = 1,
    RightsManagementSchema = 2,
    BasicJobTicketSchema = 3,
    PagedTextSchema = 4,
    PDFSchema = 5,
    Custom = 6,
}
