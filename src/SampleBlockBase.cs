internal abstract partial class SampleBlockBase
{
	public int Code;

	public int Width;

	public int Height;

	public int Offset;

	public int Count;

	public int Length;

	public bool IsValid;

	/// <summary>
	/// Builds a one-line summary of the public fields, followed by a label chosen by kind. Kinds
	/// other than 0, 1, 3 and 4 leave the label empty.
	/// </summary>
	public override string ToString()
	{
		string text = string.Empty;
		switch (GetKind())
		{
		case 0:
			text = StringLookup.Get(-1029229549);
			break;
		case 1:
			text = StringLookup.Get(-1029229561);
			break;
		case 3:
			text = StringLookup.Get(-1029356166);
			break;
		case 4:
			text = StringLookup.Get(-1029229517);
			break;
		}
		// The fields appear in a fixed order: Code, Width, Height, Offset, IsValid, Count, Length,
		// and then the kind label.
		return StringLookup.Get(-1029674301) + Code + StringLookup.Get(-1029306210) + Width + StringLookup.Get(-1029674244) + Height + StringLookup.Get(-1029674260) + Offset + StringLookup.Get(-1029674468) + IsValid + StringLookup.Get(-1029674445) + Count + StringLookup.Get(-1029229463) + Length + StringLookup.Get(-1029229612) + text;
	}

	public abstract void GetKind(object value);

	/// <summary>
	/// The kind of the sample array this block holds (0 bytes, 1 shorts, 3 ints, 4 floats).
	/// </summary>
	public abstract int GetKind();
}
