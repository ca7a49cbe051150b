/*
 * Abstract bit container. Subclasses append bools or ints, read bits and bytes by index, check
 * offset ranges and report a length. The base class only records the flag value given to its
 * constructor.
 */
using SelectPdf;

internal abstract class BitSource
{
	internal abstract BitSource Append(bool value);

	internal abstract BitSource Append(int value);

	internal abstract int ReadBits(int index);

	internal abstract byte GetByte(int index);

	internal abstract byte[] ReadBytes(int offset, int length);

	internal abstract bool IsInRange(int offset, int length);

	internal abstract long GetLength();

	/// <summary>
	/// <b>Initializes a new instance of the BitSource class.</b>
	/// </summary>
	internal BitSource(bool valueForTrue)
	{
		trueValue = valueForTrue;
	}

	private bool trueValue;
}
