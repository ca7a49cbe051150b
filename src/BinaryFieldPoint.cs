/*
 * A pair whose two components must both be present or both absent, or ArgumentException is thrown.
 * When present, BinaryFieldElement.CheckSameField runs on the first with the second, then with encodingInfo.GetCoefficientA().
 */
using System;

#pragma warning disable
internal sealed class BinaryFieldPoint : BinaryFieldPointBase
{
	/// <summary>
	/// An uncompressed point (or, with both coordinates null, the point at infinity).
	/// </summary>
	internal BinaryFieldPoint(EllipticCurveBase keyPair, FieldElementBase first, FieldElementBase second)
		: this(keyPair, first, second, false)
	{
	}

	internal BinaryFieldPoint(EllipticCurveBase keyPair, FieldElementBase first, FieldElementBase second, bool leaf)
		: base(keyPair, first, second, leaf)
	{
		if ((first != null && second == null) || (first == null && second != null))
		{
			throw new ArgumentException(",C=4B?$5:6#05?%;ks| Ms\u007f@tp@Sj!x!\u007fh9ff@le1'idf;hb+#hk)#`A");
		}
		if (first != null)
		{
			BinaryFieldElement.CheckSameField(firstValue, second);
			BinaryFieldElement.CheckSameField(firstValue, encodingInfo.GetCoefficientA());
		}
	}
}
