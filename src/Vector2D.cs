/*
 * Vector2D: a displacement with double X and Y components (moved unchanged out of Source.cs, which
 * is not compiled yet, with the members it lacked there).
 */
internal partial struct Vector2D : System.IFormattable {
    internal double X;
    internal double Y;

    public Vector2D(double x, double y) {
        X = x;
        Y = y;
    }

    /// <summary>
    /// Null or a boxed value of another type gives false; otherwise the comparison is done by
    /// AreEqual.
    /// </summary>
    public override bool Equals(object obj) {
        if (obj == null || !(obj is Vector2D)) {
            return false;
        }
        Vector2D other = (Vector2D)obj;
        return AreEqual(this, other);
    }

    /// <summary>
    /// Combines the component hashes with XOR, so (1, 2) and (2, 1) get the same hash and any
    /// vector with equal components, such as (3, 3), hashes to 0.
    /// </summary>
    public override int GetHashCode() {
        double x = GetX();
        double y = GetY();
        return x.GetHashCode() ^ y.GetHashCode();
    }

    public static Vector2D operator +(Vector2D left, Vector2D right) {
        return new Vector2D(left.X + right.X, left.Y + right.Y);
    }

    /// <summary>
    /// Moves a Vector2D2 point by this vector and returns a point rather than a vector, e.g. point
    /// (10, 20) plus vector (1, -2) gives (11, 18).
    /// </summary>
    public static Vector2D2 operator +(Vector2D vector, Vector2D2 point) {
        return new Vector2D2(point.Horizontal + vector.X, point.Vertical + vector.Y);
    }

    /// <summary>
    /// Division is done as multiplication by the reciprocal, e.g. (4, 6) / 2 becomes (4, 6) * 0.5 =
    /// (2, 3). An exact zero divisor throws DivideByZeroException instead of producing infinite
    /// components.
    /// </summary>
    public static Vector2D operator /(Vector2D vector, double scalar) {
        if (scalar == 0d) {
            throw new System.DivideByZeroException(StringLookup.Get(-1029488632));
        }
        return vector * (1d / scalar);
    }

    /// <summary>
    /// Compares components with double.Equals, so two vectors holding NaN in the same component
    /// count as equal here, unlike a plain == on doubles.
    /// </summary>
    public static bool operator ==(Vector2D left, Vector2D right) {
        if (left.GetX().Equals(right.GetX())) {
            return left.GetY().Equals(right.GetY());
        }
        return false;
    }

    /// <summary>
    /// Takes the absolute value of each component, e.g. (-3, 4) becomes (3, 4).
    /// </summary>
    public static explicit operator AbsoluteVector2D(Vector2D vector) {
        return new AbsoluteVector2D(System.Math.Abs(vector.X), System.Math.Abs(vector.Y));
    }

    public static explicit operator Vector2D2(Vector2D vector) {
        return new Vector2D2(vector.X, vector.Y);
    }

    public static bool operator !=(Vector2D left, Vector2D right) {
        return !(left == right);
    }

    public static Vector2D operator *(Vector2D vector, double scalar) {
        return new Vector2D(vector.X * scalar, vector.Y * scalar);
    }

    public static Vector2D operator *(double scalar, Vector2D vector) {
        return new Vector2D(vector.X * scalar, vector.Y * scalar);
    }

    /// <summary>
    /// Vector times vector is the dot product, a scalar: (1, 2) * (3, 4) = 1*3 + 2*4 = 11.
    /// </summary>
    public static double operator *(Vector2D left, Vector2D right) {
        return left.X * right.X + left.Y * right.Y;
    }

    public static Vector2D operator -(Vector2D left, Vector2D right) {
        return new Vector2D(left.X - right.X, left.Y - right.Y);
    }

    /// <summary>
    /// Unary minus flips both components, e.g. (2, -5) becomes (-2, 5).
    /// </summary>
    public static Vector2D operator -(Vector2D vector) {
        return new Vector2D(-vector.X, -vector.Y);
    }

    public double GetX() {
        return X;
    }

    public double GetY() {
        return Y;
    }

    /// <summary>
    /// Compares the components with double.Equals, so NaN components count as equal.
    /// </summary>
    public static bool AreEqual(Vector2D left, Vector2D right) {
        return left.X.Equals(right.X) && left.Y.Equals(right.Y);
    }

    /// <summary>
    /// Both components in the given format, separated by the list separator of the provider: a
    /// comma, or a semicolon where the decimal separator is a comma (e.g. "1.5,2" or "1,5;2").
    /// </summary>
    public string ToString(string format, System.IFormatProvider provider) {
        string decimalSeparator = System.Globalization.NumberFormatInfo.GetInstance(provider).NumberDecimalSeparator;
        string separator = decimalSeparator.Length > 0 && decimalSeparator[0] == ',' ? ";" : ",";
        return X.ToString(format, provider) + separator + Y.ToString(format, provider);
    }
}
