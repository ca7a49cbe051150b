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
		this.x = size.aokr();
		this.y = size.zjx();
	}

	/// <summary>
	/// Each part is narrowed to short, which keeps only its low 16 bits and their sign. For
	/// example, 65535 becomes -1.
	/// </summary>
	public GridOffset(int packed)
	{
		x = (short)aiuq(packed);
		y = (short)aiup(packed);
	}

	static GridOffset()
	{
		// Empty is the default value, with both fields 0.
		Empty = default(GridOffset);
	}

	public static explicit operator IntSize(GridOffset offset)
	{
		return new IntSize(offset.aiuo(), offset.gsk());
	}

	public static GridOffset operator +(GridOffset offset, IntSize size)
	{
		return gsj(offset, size);
	}

	public static GridOffset operator -(GridOffset offset, IntSize size)
	{
		return gsk(offset, size);
	}

	public static bool operator ==(GridOffset left, GridOffset right)
	{
		// Equality compares the results of aiuo() and gsk(), not the fields directly.
		return left.aiuo() == right.aiuo()
			&& left.gsk() == right.gsk();
	}

	public static bool operator !=(GridOffset left, GridOffset right)
	{
		return !(left == right);
	}

	public override bool Equals(object obj)
	{
		if (!(obj is GridOffset)) { return false; }
		GridOffset other = (GridOffset)obj;
		return other.aiuo() == aiuo()
			&& other.gsk() == this.gsk();
	}

	public override int GetHashCode()
	{
		// XOR of the two fields, so (3, 5) hashes to 6, and equal fields always give equal hashes.
		return x ^ y;
	}

	public override string ToString()
	{
		return StringLookup.sfz(-1029292546) + aiuo().ToString()
			+ StringLookup.sfz(-1029289914) + this.gsk().ToString()
			+ StringLookup.sfz(-1029301294);
	}

	public static implicit operator GridOffset(FloatPoint point)
	{
		// Casting to int truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
		return new GridOffset((int)point.amdd(), (int)point.qzh());
	}

	/// <summary>
	/// The x value.
	/// </summary>
	public int aiuo()
	{
		return x;
	}

	/// <summary>
	/// The y value.
	/// </summary>
	public int gsk()
	{
		return y;
	}

	public int GetX()
	{
		return x;
	}

	public int GetY()
	{
		return y;
	}

	/// <summary>
	/// The low 16 bits of a packed value (the x part).
	/// </summary>
	private static int aiuq(int packed)
	{
		return packed & 0xFFFF;
	}

	/// <summary>
	/// The high 16 bits of a packed value (the y part).
	/// </summary>
	private static int aiup(int packed)
	{
		return (packed >> 16) & 0xFFFF;
	}

	/// <summary>
	/// The offset moved by the size.
	/// </summary>
	public static GridOffset gsj(GridOffset offset, IntSize size)
	{
		return new GridOffset(offset.x + size.aokr(), offset.y + size.zjx());
	}

	/// <summary>
	/// The offset moved back by the size.
	/// </summary>
	public static GridOffset gsk(GridOffset offset, IntSize size)
	{
		return new GridOffset(offset.x - size.aokr(), offset.y - size.zjx());
	}
}
