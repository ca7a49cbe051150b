/// <summary>
/// Buffer base with two byte arrays and a position shared with subclasses, which produce
/// KeyMaterial by name and length, by range, or by offset.
/// </summary>
internal abstract class BinaryBufferBase
{
	protected byte[] bufferA;

	protected byte[] bufferB;

	protected int bufferPosition;

	internal abstract KeyMaterial Read(string name, int length);

	internal abstract KeyMaterial ReadRange(string name, int offset, int length);

	internal abstract KeyMaterial ReadAt(int offset);
}
