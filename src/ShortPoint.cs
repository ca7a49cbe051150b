/// <summary>
/// A point with 16-bit coordinates that converts implicitly to and from GridOffset and FloatPoint.
/// </summary>
internal struct ShortPoint
{
    public short X;

    public short Y;
    public ShortPoint(short x, short y)
    {
        X = x;
        Y = y;
    }
    public static implicit operator GridOffset(ShortPoint point)
    {
        return new GridOffset(point.X, point.Y);
    }
    public static implicit operator FloatPoint(ShortPoint point)
    {
        return new FloatPoint(point.X, point.Y);
    }
    /// <summary>
    /// Narrowing to short truncates fractions, and in an unchecked context it wraps integer values
    /// out of range, e.g. an offset of 70000 becomes 4464.
    /// </summary>
    public static implicit operator ShortPoint(GridOffset offset)
    {
        return new ShortPoint((short)offset.GetX(), (short)offset.GetY());
    }
    public static implicit operator ShortPoint(FloatPoint point)
    {
        return new ShortPoint((short)point.GetX(), (short)point.GetY());
    }
}
