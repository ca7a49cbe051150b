/// <summary>
/// A size made of a width and a height, which can also be read from a packed integer.
/// </summary>
internal struct PackedSize
{
    public int Width;
    public int Height;

    public PackedSize(int width, int height)
    {
        Width = width;
        Height = height;
    }

    /// <summary>
    /// The low 16 bits give the width (0 to 65535) and the bits above them give the height:
    /// 13107300 is 200 × 65536 + 100, so the width is 100 and the height is 200. The shift keeps
    /// the sign, so a negative packed value gives a negative height.
    /// </summary>
    public PackedSize(int packed)
    {
        Width = packed & 65535;
        Height = packed >> 16;
    }

    public static implicit operator GridOffset(PackedSize size)
    {
        return new GridOffset(size.Width, size.Height);
    }

    public static implicit operator FloatPoint(PackedSize size)
    {
        return new FloatPoint(size.Width, size.Height);
    }

    public static implicit operator PackedSize(GridOffset offset)
    {
        return new PackedSize(offset.GetX(), offset.GetY());
    }
}
