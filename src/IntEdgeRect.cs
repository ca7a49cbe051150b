internal partial struct IntEdgeRect
{
    /// <summary>
    /// The four fields are edge coordinates, not a position plus a size. Width and height come from
    /// differences between edges, as in the IntSize conversion.
    /// </summary>
    public int Left;

    public int Top;

    public int Right;

    public int Bottom;

    public IntEdgeRect(int left, int top, int right, int bottom)
    {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    public override string ToString()
    {
        return string.Format(StringLookup.sfz(-1029249157), GetLocation(), GetSize());
    }

	public static implicit operator Insets(IntEdgeRect value)
	{
		return Insets.FromEdges(value.Left, value.Top, value.Right, value.Bottom);
	}

	public static implicit operator Rect(IntEdgeRect value)
	{
		// Each edge is widened to float, and ints larger than 16,777,216 in magnitude can lose
		// their exact value in that step.
		return Rect.FromEdges(value.Left, value.Top, value.Right, value.Bottom);
	}

	/// <summary>
	/// Width is Right - Left and height is Bottom - Top, so edges (10, 20, 110, 70) give 100 by 50.
	/// An inverted rectangle gives negative sizes, and in the default unchecked context a
	/// difference outside int range wraps around.
	/// </summary>
	public static implicit operator IntSize(IntEdgeRect value)
	{
		return new IntSize(value.Right - value.Left, value.Bottom - value.Top);
	}

	/// <summary>
	/// Explicit, so callers must write a cast. Each edge is read through its own Insets accessor
	/// and assigned by name in the initializer.
	/// </summary>
	public static explicit operator IntEdgeRect(Insets value)
	{
		return new IntEdgeRect
		{
			Left = value.GetX(),
			Right = value.GetRight(),
			Top = value.GetY(),
			Bottom = value.GetBottom()
		};
	}

	/// <summary>
	/// The top-left corner.
	/// </summary>
	public GridOffset GetLocation()
	{
		return new GridOffset(Left, Top);
	}

	/// <summary>
	/// The size (right minus left, bottom minus top).
	/// </summary>
	public IntSize GetSize()
	{
		return new IntSize(Right - Left, Bottom - Top);
	}
}
