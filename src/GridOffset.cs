internal partial struct GridOffset
{
	public static readonly GridOffset Empty;

	private int x;

	private int y;

	public GridOffset(int x, int y)
	{
		this.x = x;
		this.y = y;
	}

	public GridOffset(IntSize size)
	{
		this.x = size.GetWidth();
		this.y = size.GetHeight();
	}

	/// <summary>
	/// Each part is narrowed to short, which keeps only its low 16 bits and their sign. For
	/// example, 65535 becomes -1.
	/// </summary>
	public GridOffset(int packed)
	{
		x = (short)GetLowWord(packed);
		y = (short)GetHighWord(packed);
	}

	static GridOffset()
	{
		// Empty is the default value, with both fields 0.
		Empty = default(GridOffset);
	}

	public static explicit operator IntSize(GridOffset offset)
	{
		return new IntSize(offset.GetX(), offset.GetY());
	}

	public static GridOffset operator +(GridOffset offset, IntSize size)
	{
		return Add(offset, size);
	}

	public static GridOffset operator -(GridOffset offset, IntSize size)
	{
		return Subtract(offset, size);
	}

	public static bool operator ==(GridOffset left, GridOffset right)
	{
		// Equality compares the results of GetX() and GetY(), not the fields directly.
		return left.GetX() == right.GetX()
			&& left.GetY() == right.GetY();
	}

	public static bool operator !=(GridOffset left, GridOffset right)
	{
		return !(left == right);
	}

	public override bool Equals(object obj)
	{
		if (!(obj is GridOffset)) { return false; }
		GridOffset other = (GridOffset)obj;
		return other.GetX() == GetX()
			&& other.GetY() == this.GetY();
	}

	public override int GetHashCode()
	{
		// XOR of the two fields, so (3, 5) hashes to 6, and equal fields always give equal hashes.
		return x ^ y;
	}

	public override string ToString()
	{
		return StringLookup.sfz(-1029292546) + GetX().ToString()
			+ StringLookup.sfz(-1029289914) + this.GetY().ToString()
			+ StringLookup.sfz(-1029301294);
	}

	public static implicit operator GridOffset(FloatPoint point)
	{
		// Casting to int truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
		return new GridOffset((int)point.GetX(), (int)point.GetY());
	}

	/// <summary>
	/// The x value.
	/// </summary>
	public int GetX()
	{
		return x;
	}

	/// <summary>
	/// The y value.
	/// </summary>
	public int GetY()
	{
		return y;
	}

	/// <summary>
	/// The low 16 bits of a packed value (the x part).
	/// </summary>
	private static int GetLowWord(int packed)
	{
		return packed & 0xFFFF;
	}

	/// <summary>
	/// The high 16 bits of a packed value (the y part).
	/// </summary>
	private static int GetHighWord(int packed)
	{
		return (packed >> 16) & 0xFFFF;
	}

	/// <summary>
	/// The offset moved by the size.
	/// </summary>
	public static GridOffset Add(GridOffset offset, IntSize size)
	{
		return new GridOffset(offset.x + size.GetWidth(), offset.y + size.GetHeight());
	}

	/// <summary>
	/// The offset moved back by the size.
	/// </summary>
	public static GridOffset Subtract(GridOffset offset, IntSize size)
	{
		return new GridOffset(offset.x - size.GetWidth(), offset.y - size.GetHeight());
	}
}
