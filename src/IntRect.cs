/// <summary>
/// Represents a rectangle with integer edges.
/// </summary>
internal partial struct IntRect
{
    /// <summary>
    /// Edges are stored exactly as given; nothing keeps Left at or below Right, or Top at or below
    /// Bottom.
    /// </summary>
    public int Left;

    public int Top;

    public int Right;

    public int Bottom;

    /// <summary>
    /// Initializes a new instance of the rectangle type.
    /// </summary>
    /// <param name="left">The left edge.</param>
    /// <param name="top">The top edge.</param>
    /// <param name="right">The right edge.</param>
    /// <param name="bottom">The bottom edge.</param>
    public IntRect(int left, int top, int right, int bottom)
    {
        this.Left = left;
        this.Top = top;
        this.Right = right;
        this.Bottom = bottom;
    }

    /// <summary>
    /// Returns a string that represents the current rectangle.
    /// </summary>
    /// <returns>A string that represents the current rectangle.</returns>
    public override string ToString()
    {
        var format = StringLookup.sfz(-1029249157);
        // Formats the results of GetLocation and GetSize into a looked-up format string, rather than
        // printing the four edges directly.
        return string.Format(format, GetLocation(), GetSize());
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="IntRect" /> to
    /// <see cref="Insets" />.
    /// </summary>
    /// <param name="rect">The rectangle.</param>
    /// <returns>The <see cref="Insets" />.</returns>
    public static implicit operator Insets(IntRect rect)
    {
        // Passes the four edges to Insets.FromEdges in left, top, right, bottom order.
        return Insets.FromEdges(rect.Left, rect.Top, rect.Right, rect.Bottom);
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="IntRect" /> to
    /// <see cref="Rect" />.
    /// </summary>
    /// <param name="rect">The rectangle.</param>
    /// <returns>The <see cref="Rect" />.</returns>
    public static implicit operator Rect(IntRect rect)
    {
        // Each edge is converted to float; integers larger in magnitude than 16,777,216 can lose
        // precision.
        return Rect.FromEdges(rect.Left, rect.Top, rect.Right, rect.Bottom);
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="IntRect" /> to
    /// <see cref="IntSize" />.
    /// </summary>
    /// <param name="rect">The rectangle.</param>
    /// <returns>The <see cref="IntSize" />.</returns>
    public static implicit operator IntSize(IntRect rect)
    {
        // Width is Right minus Left and height is Bottom minus Top, so (10, 20, 110, 70) gives 100
        // by 50; reversed edges give negative values, and the subtraction wraps on overflow in an
        // unchecked context.
        return new IntSize(rect.Right - rect.Left, rect.Bottom - rect.Top);
    }

    /// <summary>
    /// Performs an explicit conversion from <see cref="Insets" /> to
    /// <see cref="IntRect" />.
    /// </summary>
    /// <param name="insets">The <see cref="Insets" /> instance.</param>
    /// <returns>The <see cref="IntRect" />.</returns>
    public static explicit operator IntRect(Insets insets)
    {
        // Reads Left from GetX, Right from GetRight, Top from GetY and Bottom from GetBottom.
        return new IntRect { Left = insets.GetX(), Right = insets.GetRight(), Top = insets.GetY(), Bottom = insets.GetBottom() };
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
