/// <summary>
/// Represents a size in 2 dimensions.
/// </summary>
internal partial struct IntSize
{
    /// <summary>
    /// Represents the empty size.
    /// </summary>
    public static readonly IntSize Empty = default(IntSize);

    /// <summary>
    /// Both fields start at zero, so Empty and every default instance are 0 by 0.
    /// </summary>
    private int width;

    private int height;

    /// <summary>
    /// Initializes a new instance of the <see cref="IntSize" /> structure from the
    /// specified offset.
    /// </summary>
    /// <param name="offset">The offset with the two values.</param>
    public IntSize(GridOffset offset)
    {
        // Takes the width from the offset's GetX and the height from its GetY.
        this.width = offset.GetX();
        this.height = offset.GetY();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IntSize" /> structure with the
    /// specified values.
    /// </summary>
    /// <param name="width">The first value.</param>
    /// <param name="height">The second value.</param>
    public IntSize(int width, int height)
    {
        this.width = width;
        this.height = height;
    }

    /// <summary>
    /// Performs an implicit conversion from <see cref="IntSize" /> to
    /// <see cref="AssetIndex" />.
    /// </summary>
    /// <param name="size">The size.</param>
    /// <returns>The <see cref="AssetIndex" />.</returns>
    public static implicit operator AssetIndex(IntSize size)
    {
        // Reads the two values through GetWidth and GetHeight and converts both to float.
        return new AssetIndex(size.GetWidth(), size.GetHeight());
    }

    /// <summary>
    /// Adds two sizes.
    /// </summary>
    /// <param name="left">The first size.</param>
    /// <param name="right">The second size.</param>
    /// <returns>The adding result.</returns>
    public static IntSize operator +(IntSize left, IntSize right)
    {
        // Addition is handed to the static two-argument Add.
        return Add(left, right);
    }

    /// <summary>
    /// Subtracts two sizes.
    /// </summary>
    /// <param name="left">The first size.</param>
    /// <param name="right">The second size.</param>
    /// <returns>The subtracting result.</returns>
    public static IntSize operator -(IntSize left, IntSize right)
    {
        // Subtraction is handed to the static two-argument Subtract.
        return Subtract(left, right);
    }

    /// <summary>
    /// Tests if two specified structures have equivalent values.
    /// </summary>
    /// <param name="left">The structure that is to the left of the equality operator.</param>
    /// <param name="right">The structure that is to the right of the equality operator.</param>
    /// <returns>
    /// <c>true</c> if the two structures have equal values; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator ==(IntSize left, IntSize right)
    {
        // Compares the results of GetWidth and GetHeight on both sides, while Equals(object) compares the
        // width and height fields directly.
        return left.GetWidth() == right.GetWidth() && left.GetHeight() == right.GetHeight();
    }

    /// <summary>
    /// Tests if two specified structures have unequivalent values.
    /// </summary>
    /// <param name="left">The structure that is to the left of the equality operator.</param>
    /// <param name="right">The structure that is to the right of the equality operator.</param>
    /// <returns>
    /// <c>true</c> if the two structures have different values; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator !=(IntSize left, IntSize right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Performs an explicit conversion from <see cref="IntSize" /> to
    /// <see cref="GridOffset" />.
    /// </summary>
    /// <param name="size">The size.</param>
    public static explicit operator GridOffset(IntSize size)
    {
        return new GridOffset(size.GetWidth(), size.GetHeight());
    }

    /// <summary>
    /// Tests whether the current size equals to another object.
    /// </summary>
    /// <param name="obj">The object to be tested with this size.</param>
    /// <returns><c>true</c> if the size equals to the object; otherwise, <c>false</c>.</returns>
    public override bool Equals(object obj)
    {
        // A null or any object that is not an IntSize is unequal; a boxed IntSize is unboxed into
        // a copy and compared field by field.
        if (!(obj is IntSize))
        {
            return false;
        }

        IntSize other = (IntSize)obj;
        return other.width == this.width && other.height == this.height;
    }

    /// <summary>
    /// Gets the hash code of the current size.
    /// </summary>
    /// <returns>The 32-bit signed integer hash code.</returns>
    public override int GetHashCode()
    {
        // XOR of the two fields: equal sizes hash alike, but 3 by 5 and 5 by 3 both give 6, and
        // every square size gives 0, so those collide.
        return this.width ^ this.height;
    }

    /// <summary>
    /// Returns a string that represents the current size.
    /// </summary>
    /// <returns>A string that represents the current size.</returns>
    public override string ToString()
    {
        // Concatenates three looked-up pieces around the width and height values.
        return StringLookup.sfz(-1029292750) + this.width + StringLookup.sfz(-1029292798) + this.height + StringLookup.sfz(-1029301294);
    }

    /// <summary>
    /// The width.
    /// </summary>
    public int GetWidth()
    {
        return width;
    }

    /// <summary>
    /// The height.
    /// </summary>
    public int GetHeight()
    {
        return height;
    }

    /// <summary>
    /// The sum of two sizes.
    /// </summary>
    public static IntSize Add(IntSize left, IntSize right)
    {
        return new IntSize(left.width + right.width, left.height + right.height);
    }

    /// <summary>
    /// The difference of two sizes.
    /// </summary>
    public static IntSize Subtract(IntSize left, IntSize right)
    {
        return new IntSize(left.width - right.width, left.height - right.height);
    }
}
