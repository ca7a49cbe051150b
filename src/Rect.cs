/*
 * Holds a rectangle as four floats, with value equality over four accessors, text output built
 * from looked-up text and numbers, and a conversion from Insets.
 */
using System.Globalization;

internal partial struct Rect
{
    private float x;
    private float y;
    private float width;
    private float height;
    /// <summary>
    /// The all-zero default value, assigned once by the static constructor.
    /// </summary>
    public static readonly Rect Empty;
    static Rect()
    {
        Empty = default(Rect);
    }
    public Rect(float x, float y, float width, float height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }
    /// <summary>
    /// Takes two values from the point and two from the size, filling the four fields.
    /// </summary>
    public Rect(FloatPoint location, AssetIndex size)
    {
        x = location.GetX();
        y = location.GetY();
        width = size.GetWidth();
        height = size.GetHeight();
    }
    public override bool Equals(object obj)
    {
        // A null or any object that is not a boxed Rect yields false.
        if (!(obj is Rect))
        {
            return false;
        }
        var other = (Rect)obj;
        if (other.GetX() == this.GetX())
        {
            if (other.GetY() == this.GetY() && other.GetWidth() == GetWidth())
            {
                return other.GetHeight() == GetHeight();
            }
        }
        return false;
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    public override string ToString()
    {
        // The nine pieces alternate looked-up text with the four values, so the result starts and
        // ends with looked-up text, and the numbers follow the current culture, so output differs
        // between locales.
        var parts = new string[9];
        parts[0] = StringLookup.sfz(-1029292546);
        parts[1] = GetX().ToString(CultureInfo.CurrentCulture);
        parts[2] = StringLookup.sfz(-1029289914);
        parts[3] = GetY().ToString(CultureInfo.CurrentCulture);
        parts[4] = StringLookup.sfz(-1029289872);
        parts[5] = GetWidth().ToString(CultureInfo.CurrentCulture);
        parts[6] = StringLookup.sfz(-1029289858);
        parts[7] = GetHeight().ToString(CultureInfo.CurrentCulture);
        parts[8] = StringLookup.sfz(-1029301294);
        return string.Concat(parts);
    }
    /// <summary>
    /// Each of the four Insets values is cast to float and passed in the four-float constructor's
    /// order.
    /// </summary>
    public static implicit operator Rect(Insets value)
    {
        return new Rect(value.GetX(), value.GetY(), value.GetWidth(), value.GetHeight());
    }
    public static bool operator ==(Rect left, Rect right)
    {
        // Compares the same four accessors as Equals, so both give the same answer.
        return left.GetX() == right.GetX() && left.GetY() == right.GetY() && left.GetWidth() == right.GetWidth() && left.GetHeight() == right.GetHeight();
    }
    public static bool operator !=(Rect left, Rect right)
    {
        return !(left == right);
    }

    /// <summary>
    /// The x value (left edge).
    /// </summary>
    public float GetX()
    {
        return x;
    }

    /// <summary>
    /// The y value (top edge).
    /// </summary>
    public float GetY()
    {
        return y;
    }

    /// <summary>
    /// The width.
    /// </summary>
    public float GetWidth()
    {
        return width;
    }

    /// <summary>
    /// The height.
    /// </summary>
    public float GetHeight()
    {
        return height;
    }

    public void SetX(float value)
    {
        x = value;
    }

    public void SetY(float value)
    {
        y = value;
    }

    /// <summary>
    /// Moves the rectangle to the point.
    /// </summary>
    public void SetLocation(FloatPoint location)
    {
        x = location.GetX();
        y = location.GetY();
    }

    /// <summary>
    /// Gives the rectangle the size.
    /// </summary>
    public void SetSize(AssetIndex size)
    {
        width = size.GetWidth();
        height = size.GetHeight();
    }

    /// <summary>
    /// The rectangle with the given left, top, right and bottom edges.
    /// </summary>
    public static Rect FromEdges(float left, float top, float right, float bottom)
    {
        return new Rect(left, top, right - left, bottom - top);
    }

    public float GetLeft()
    {
        return x;
    }

    public float GetTop()
    {
        return y;
    }

    public float GetRight()
    {
        return x + width;
    }

    public float GetBottom()
    {
        return y + height;
    }

    /// <summary>
    /// The position (x, y).
    /// </summary>
    public FloatPoint GetLocation()
    {
        return new FloatPoint(x, y);
    }

    /// <summary>
    /// The size (width, height).
    /// </summary>
    public AssetIndex GetSize()
    {
        return new AssetIndex(width, height);
    }

    /// <summary>
    /// Whether all four values are zero.
    /// </summary>
    public bool IsEmpty()
    {
        return x == 0f && y == 0f && width == 0f && height == 0f;
    }
}
