/*
 * Fills a static lookup from ByteValue keys 0 to 14 to short change-description strings once, in
 * the static constructor, and records key 15, the first key past the filled range, as lastKey.
 * Convert reads one byte code from a stream and gives its description.
 */
using System.Collections.Generic;
internal sealed class ErrorMessages : ConverterBase
{
    private static Dictionary<ByteValue, string> messages = new Dictionary<ByteValue, string>();

    private static ByteValue lastKey;

    static ErrorMessages()
    {
        messages[new ByteValue(0)] = "Added line";
        messages[new ByteValue(1)] = "All changes";
        messages[new ByteValue(2)] = "Delete line";
        messages[new ByteValue(3)] = "Drag operation";
        messages[new ByteValue(4)] = "Drop operation";
        messages[new ByteValue(5)] = "Inserted column";
        messages[new ByteValue(6)] = "Deleted column";
        messages[new ByteValue(7)] = "Moved column";
        messages[new ByteValue(8)] = "Pasted";
        messages[new ByteValue(9)] = "Styled";
        messages[new ByteValue(10)] = "Copy file";
        messages[new ByteValue(11)] = "Background changed";
        messages[new ByteValue(12)] = "Removed";
        // Key 13 is present with an empty string, so a lookup finds an entry instead of failing.
        messages[new ByteValue(13)] = string.Empty;
        messages[new ByteValue(14)] = "Content update";
        lastKey = new ByteValue(15);
    }

    public ErrorMessages(byte major, byte minor)
        : base(major, minor)
    {
    }

    /// <summary>
    /// Reads the byte code at the stream's position and gives the description filed under it.
    /// </summary>
    public override object Convert(StreamWrapper stream)
    {
        return messages[new ByteValue(stream.ReadByte())];
    }
}
