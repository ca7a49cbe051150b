/*
 * Stores a 2D affine transform as a 2×2 linear part plus an X/Y offset and a MatrixType tag.
 * Multiplication composes left then right with points as row vectors. Equality and hashing use the
 * six numeric parts, and the hash also mixes in matrixType.
 */
using System;

internal partial struct Matrix2D
{

    private MatrixType matrixType;

    private double m11Value;

    private double m12Value;

    private double m21Value;

    private double m22Value;

    private double offsetXValue;

    private double offsetYValue;

    public Matrix2D(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
    {
        this = default(Matrix2D);
        this.Assign(m11);
        M11(m12);
        M12(m21);
        M21(m22);
        M22(offsetX);
        OffsetX(offsetY);
        // The type tag is set to Unknown only after every component is stored, and Validate runs
        // last.
        matrixType = MatrixType.Unknown;
        Validate();
    }
    public static Matrix2D operator *(Matrix2D left, Matrix2D right)
    {
        // A point p maps to p·left·right. Example: left translates by (10, 0) with an identity
        // linear part, right scales by 2; the result has M11 = M22 = 2 and OffsetX = 10·2 + 0·0 +
        // 0 = 20, so the translation is scaled as well.
        return new Matrix2D(left.M11() * right.M11() + left.M12() * right.M21(), left.M11() * right.M12() + left.M12() * right.M22(), left.M21() * right.M11() + left.M22() * right.M21(), left.M21() * right.M12() + left.M22() * right.M22(), left.OffsetX() * right.M11() + left.OffsetY() * right.M21() + right.OffsetX(), left.OffsetX() * right.M12() + left.OffsetY() * right.M22() + right.OffsetY());
    }
    public static bool operator ==(Matrix2D left, Matrix2D right)
    {
        bool firstColumnEqual;
        // Uses double.Equals, under which NaN equals NaN, unlike ==; the three pairs are checked
        // in turn and the first mismatch returns false, and matrixType is not compared.
        if (left.M11().Equals(right.M11()))
        {
            firstColumnEqual = left.M21().Equals(right.M21());
        }
        else 
        {
            firstColumnEqual = false;
        }
        if (!firstColumnEqual)
        {
            return false;
        }
        bool secondColumnEqual;
        if (left.M12().Equals(right.M12()))
        {
            secondColumnEqual = left.M22().Equals(right.M22());
        }
        else 
        {
            secondColumnEqual = false;
        }
        if (!secondColumnEqual)
        {
            return false;
        }
        bool offsetsEqual;
        if (left.OffsetX().Equals(right.OffsetX()))
        {
            offsetsEqual = left.OffsetY().Equals(right.OffsetY());
        }
        else 
        {
            offsetsEqual = false;
        }
        return offsetsEqual;
    }
    public static bool operator !=(Matrix2D left, Matrix2D right)
    {
        return !(left == right);
    }
    public override int GetHashCode()
    {
        // Starts from a seed of 391 and, for each component, adds its hash and multiplies by 23;
        // int overflow wraps in the default unchecked context.
        int hash = 391;
        hash = (hash + this.M11().GetHashCode()) * 23;
        hash = (hash + this.M12().GetHashCode()) * 23;
        hash = (hash + this.M21().GetHashCode()) * 23;
        hash = (hash + this.M22().GetHashCode()) * 23;
        hash = (hash + this.OffsetX().GetHashCode()) * 23;
        hash = (hash + this.OffsetY().GetHashCode()) * 23;
        return hash + this.matrixType.GetHashCode();
    }
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        Matrix2D other;
        if (obj is Matrix2D)
        {
            other = (Matrix2D)obj;
            return this.Assign(other);
        }
        return false;
    }
    public override string ToString()
    {
        // The 2×2 part keeps up to four decimals and the offsets up to five; with no format
        // provider, the current culture supplies the decimal separator. Example: identity
        // translated by (10.5, 3) prints "1 0 0 1 10.5 3".
        string format = "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.#####} {5:0.#####}";
        object[] values = new object[6];
        values[0] = this.M11();
        values[1] = this.M12();
        values[2] = this.M21();
        values[3] = this.M22();
        values[4] = this.OffsetX();
        values[5] = this.OffsetY();
        return string.Format(format, values);
    }

    public double M11()
    {
        return m11Value;
    }

    public double M12()
    {
        return m12Value;
    }

    public double M21()
    {
        return m21Value;
    }

    public double M22()
    {
        return m22Value;
    }

    public double OffsetX()
    {
        return offsetXValue;
    }

    public double OffsetY()
    {
        return offsetYValue;
    }

    // The setters' names run one step behind their fields, as the constructor calls them: Assign
    // sets M11, M11 sets M12, M12 sets M21, M21 sets M22, M22 sets OffsetX and OffsetX sets OffsetY.
    public void Assign(double value)
    {
        m11Value = value;
    }

    public void M11(double value)
    {
        m12Value = value;
    }

    public void M12(double value)
    {
        m21Value = value;
    }

    public void M21(double value)
    {
        m22Value = value;
    }

    public void M22(double value)
    {
        offsetXValue = value;
    }

    public void OffsetX(double value)
    {
        offsetYValue = value;
    }

    /// <summary>
    /// Whether the six parts equal the other matrix's.
    /// </summary>
    public bool Assign(Matrix2D other)
    {
        return this == other;
    }

    public static Matrix2D CreateIdentity()
    {
        return new Matrix2D(1, 0, 0, 1, 0, 0);
    }

    /// <summary>
    /// Classifies the matrix: Identity, Translation, Scaling, both, or Unknown when it rotates or
    /// skews.
    /// </summary>
    private void Validate()
    {
        matrixType = MatrixType.Identity;
        if (m21Value != 0 || m12Value != 0)
        {
            matrixType = MatrixType.Unknown;
            return;
        }
        if (m11Value != 1 || m22Value != 1)
        {
            matrixType = MatrixType.Scaling;
        }
        if (offsetXValue != 0 || offsetYValue != 0)
        {
            matrixType |= MatrixType.Translation;
        }
    }
}
