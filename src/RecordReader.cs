/*
 * RecordReader: the reader a record reads from (RecordWriterBase.Read/Flush, ItemFactory); held
 * only here, no member is read.
 */
internal sealed class RecordReader
{
}
