/*
 * CmapEncodingRecord: the class CmapEncodingRecord.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// In OpenType the platform and encoding IDs together identify a cmap subtable, and offset is its
/// byte position from the start of the cmap table.
/// </summary>
internal sealed class CmapEncodingRecord
{
    private ushort platformId;
    private ushort encodingId;
    private uint offset;
}
