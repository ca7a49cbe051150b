/// <summary>
/// Record base that gets or sets a 16-bit value and reads, flushes and writes its records.
/// </summary>
internal abstract class RecordWriterBase
{
	public abstract ushort GetValue();

	public abstract ushort SetValue(ushort value);

	public abstract void Read(RecordReader reader);

	public abstract void Write(BinaryBuffer buffer);

	public abstract void Flush(RecordReader reader);
}
