internal sealed partial class ColorKey
{
    private ushort part1;
    private ushort part2;
    private ushort part3;
    private ushort part4;
    private ushort part5;
    private ushort part6;

    internal ushort GetFirst()
    {
        return part1;
    }

    internal ushort GetSecond()
    {
        return part2;
    }

    internal ushort GetThird()
    {
        return part3;
    }

    internal ushort GetFourth()
    {
        return part4;
    }

    internal ushort GetFifth()
    {
        return part5;
    }

    /// <summary>
    /// Equal only to another ColorKey whose five getter values all match; null or any other type
    /// gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
        ColorKey other;
        ColorKey candidate = obj as ColorKey;

        if (candidate != null)
            other = candidate;
        else
            return false;

        if (GetSecond() == other.GetSecond()
            && GetThird() == other.GetThird()
            && GetFifth() == other.GetFifth()
            && GetFourth() == other.GetFourth()
            && GetFirst() == other.GetFirst())
            return true;
        return false;
    }

    /// <summary>
    /// Starts at 391, adds each getter's hash and multiplies by 23 before the next one; the last
    /// value is added without multiplying. With all five hashes zero the result is 391 × 23⁴ =
    /// 109,417,831. Larger inputs wrap around in the default unchecked arithmetic.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 391;
        hash = (hash + GetFirst().GetHashCode()) * 23;
        hash = (hash + GetSecond().GetHashCode()) * 23;
        hash = (hash + GetThird().GetHashCode()) * 23;
        hash = (hash + GetFourth().GetHashCode()) * 23;
        return hash + GetFifth().GetHashCode();
    }
}
