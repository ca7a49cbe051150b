/*
 * Keeps a record-count limit, given at construction, for a cache of history buffers keyed by byte
 * sequences.
 */
using System.Collections.Generic;

internal class KeyedRecordCache : PaintOperation
{
    private readonly int recordLimit;
    private Dictionary<ByteSequence, HistoryBuffer> records;

    public KeyedRecordCache(OwnerControl owner, long position, int limit)
        : base(owner, position)
    {
        recordLimit = limit;
    }
}
