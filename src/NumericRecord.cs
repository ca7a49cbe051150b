/// <summary>
/// Holds two unsigned numbers and a text. The constructor is marked CLSCompliant(false), since uint
/// is not a CLS-compliant type.
/// </summary>
internal sealed class NumericRecord
{
	private uint first;
	private uint second;
	private string text;

	[System.CLSCompliantAttribute(false)]
	public NumericRecord(uint first, uint second, string text)
	{
		this.first = first;
		this.second = second;
		this.text = text;
	}
}
