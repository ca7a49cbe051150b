/*
 * IRandomGenerator: a sink for raw bytes and numbers.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Write(byte[]) and WriteRaw(byte[]) have the same parameter shape but are separate members, so an
/// implementation may handle them differently. The three-argument Write takes a slice given by
/// offset and count.
/// </summary>
internal interface IRandomGenerator
{
    void Write(byte[] buffer);
    void Write(long value);
    void WriteRaw(byte[] buffer);
    void Write(byte[] buffer, int offset, int count);
}
