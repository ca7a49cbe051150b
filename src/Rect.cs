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
        x = location.amdd();
        y = location.qzh();
        width = size.akbq();
        height = size.kel();
    }
    public override bool Equals(object obj)
    {
        // A null or any object that is not a boxed Rect yields false.
        if (!(obj is Rect))
        {
            return false;
        }
        var other = (Rect)obj;
        if (other.vzd() == this.vzd())
        {
            if (other.vze() == this.vze() && other.vzf() == vzf())
            {
                return other.vzg() == vzg();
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
        parts[1] = vzd().ToString(CultureInfo.CurrentCulture);
        parts[2] = StringLookup.sfz(-1029289914);
        parts[3] = vze().ToString(CultureInfo.CurrentCulture);
        parts[4] = StringLookup.sfz(-1029289872);
        parts[5] = vzf().ToString(CultureInfo.CurrentCulture);
        parts[6] = StringLookup.sfz(-1029289858);
        parts[7] = vzg().ToString(CultureInfo.CurrentCulture);
        parts[8] = StringLookup.sfz(-1029301294);
        return string.Concat(parts);
    }
    /// <summary>
    /// Each of the four Insets values is cast to float and passed in the four-float constructor's
    /// order.
    /// </summary>
    public static implicit operator Rect(Insets value)
    {
        return new Rect(value.apln(), value.aevr(), value.aevs(), value.aevt());
    }
    public static bool operator ==(Rect value, Rect value_2)
    {
        // Compares the same four accessors as Equals, so both give the same answer.
        return value.vzd() == value_2.vzd() && value.vze() == value_2.vze() && value.vzf() == value_2.vzf() && value.vzg() == value_2.vzg();
    }
    public static bool operator !=(Rect value, Rect value_2)
    {
        return !(value == value_2);
    }

    /// <summary>
    /// The x value (left edge).
    /// </summary>
    public float vzd()
    {
        return x;
    }

    /// <summary>
    /// The y value (top edge).
    /// </summary>
    public float vze()
    {
        return y;
    }

    /// <summary>
    /// The width.
    /// </summary>
    public float vzf()
    {
        return width;
    }

    /// <summary>
    /// The height.
    /// </summary>
    public float vzg()
    {
        return height;
    }

    public void vzd(float value)
    {
        x = value;
    }

    public void vze(float value)
    {
        y = value;
    }

    /// <summary>
    /// Moves the rectangle to the point.
    /// </summary>
    public void vzd(FloatPoint location)
    {
        x = location.amdd();
        y = location.qzh();
    }

    /// <summary>
    /// Gives the rectangle the size.
    /// </summary>
    public void vzd(AssetIndex size)
    {
        width = size.akbq();
        height = size.kel();
    }

    /// <summary>
    /// The rectangle with the given left, top, right and bottom edges.
    /// </summary>
    public static Rect vzd(float left, float top, float right, float bottom)
    {
        return new Rect(left, top, right - left, bottom - top);
    }

    public float GetX()
    {
        return x;
    }

    public float GetY()
    {
        return y;
    }

    public float GetLeft()
    {
        return x;
    }

    public float GetTop()
    {
        return y;
    }

    public float GetWidth()
    {
        return width;
    }

    public float GetHeight()
    {
        return height;
    }

    public float GetRight()
    {
        return x + width;
    }

    public float GetBottom()
    {
        return y + height;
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
    /// The position (x, y).
    /// </summary>
    public FloatPoint ankr()
    {
        return new FloatPoint(x, y);
    }

    public FloatPoint GetLocation()
    {
        return ankr();
    }

    /// <summary>
    /// The size (width, height).
    /// </summary>
    public AssetIndex anks()
    {
        return new AssetIndex(width, height);
    }

    public AssetIndex GetSize()
    {
        return anks();
    }

    /// <summary>
    /// Whether all four values are zero.
    /// </summary>
    public bool ankt()
    {
        return x == 0f && y == 0f && width == 0f && height == 0f;
    }
}
