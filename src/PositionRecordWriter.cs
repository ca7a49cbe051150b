/*
 * PositionRecordWriter: the class PositionRecordWriter (RecordWriterBase).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// count is a ushort, so it can record at most 65535 entries no matter how long keys is. Abstract:
/// how its records are read and written is not known, and nothing creates one.
/// </summary>
internal abstract class PositionRecordWriter : RecordWriterBase
{
    private PositionKey[] keys;
    private ushort count;
}
