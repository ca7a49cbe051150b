/*
 * Stores a value as bytes: int and BigNumber2 inputs go through aizk, while a byte[] is kept as
 * the same array, so later edits to it show in Data.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed partial class ByteData : EncodedValue2
{
	internal byte[] Data;

	internal ByteData(int value)
	{
		Data = BigNumber2.hes(value).aizk();
	}

	internal ByteData(BigNumber2 value)
	{
		if (value == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029562239));
		}
		Data = value.aizk();
	}

	internal ByteData(byte[] bytes)
	{
		Data = bytes;
	}

	public override string ToString()
	{
		return rwc().ToString();
	}
}
