internal partial struct Insets
{
    /// <summary>
    /// Empty is the default value, with all four fields zero.
    /// </summary>
    public static readonly Insets Empty;
    private int x;
    private int y;
    private int width;
    private int height;

    public Insets(int x, int y, int width, int height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    public Insets(GridOffset offset, IntSize size)
    {
        this.x = offset.GetX();
        this.y = offset.GetY();
        this.width = size.GetWidth();
        this.height = size.GetHeight();
    }

    static Insets()
    {
        Empty = default(Insets);
    }

    /// <summary>
    /// Each coordinate is cast to int. If Rect returns fractions, they are dropped toward zero, so
    /// 2.7 becomes 2 and -2.7 becomes -2.
    /// </summary>
    public static implicit operator Insets(Rect rect)
    {
        return new Insets((int)rect.GetX(), (int)rect.GetY(), (int)rect.GetWidth(), (int)rect.GetHeight());
    }

    public override bool Equals(object obj)
    {
        // A null or a boxed value of any other type gives false.
        if (!(obj is Insets))
        {
            return false;
        }
        Insets other = (Insets)obj;
        if (other.GetX() == this.GetX())
        {
            if (other.GetY() == this.GetY() && other.GetWidth() == this.GetWidth())
            {
                return other.GetHeight() == this.GetHeight();
            }
        }
        return false;
    }

    public static bool operator ==(Insets left, Insets right)
    {
        // The operator compares the same four values as Equals, so both always agree.
        return left.GetX() == right.GetX() && left.GetY() == right.GetY() && left.GetWidth() == right.GetWidth() && left.GetHeight() == right.GetHeight();
    }

    public static bool operator !=(Insets left, Insets right)
    {
        return !(left == right);
    }

    public override int GetHashCode()
    {
        // The hash XORs x with y shifted by 13, width by 26 and height by 7, each combined with
        // the opposite shift. With x=1, y=0, width=0 and height=1 the hash is 1 ^ 128 = 129. For
        // negative values the >> shift fills with sign bits.
        return this.GetX() ^ (this.GetY() << 13 | this.GetY() >> 19) ^ (this.GetWidth() << 26 | this.GetWidth() >> 6) ^ (this.GetHeight() << 7 | this.GetHeight() >> 25);
    }

    public override string ToString()
    {
        // The text is five looked-up strings interleaved with x, y, width and height, in that
        // order.
        string[] parts = new string[9];
        parts[0] = StringLookup.GetString(-1029292546);
        parts[1] = this.GetX().ToString();
        parts[2] = StringLookup.GetString(-1029289914);
        parts[3] = this.GetY().ToString();
        parts[4] = StringLookup.GetString(-1029289872);
        parts[5] = this.GetWidth().ToString();
        parts[6] = StringLookup.GetString(-1029289858);
        parts[7] = this.GetHeight().ToString();
        parts[8] = StringLookup.GetString(-1029301294);
        return string.Concat(parts);
    }

    public int GetX()
    {
        return x;
    }

    public int GetWidth()
    {
        return width;
    }

    public int GetHeight()
    {
        return height;
    }

    /// <summary>
    /// The top edge (y).
    /// </summary>
    public int GetY()
    {
        return y;
    }

    /// <summary>
    /// The right edge (x + width).
    /// </summary>
    public int GetRight()
    {
        return x + width;
    }

    /// <summary>
    /// The bottom edge (y + height).
    /// </summary>
    public int GetBottom()
    {
        return y + height;
    }

    /// <summary>
    /// The rectangle with the given left, top, right and bottom edges.
    /// </summary>
    public static Insets FromEdges(int left, int top, int right, int bottom)
    {
        return new Insets(left, top, right - left, bottom - top);
    }
}
