/// <summary>
/// Color record with short red and green fields and a uint blue field.
/// </summary>
internal struct ColorRecord
{
	public short red;

	public short green;

	public uint blue;
}
