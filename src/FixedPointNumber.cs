internal sealed partial class FixedPointNumber {
    /// <summary>
    /// Stored as a whole number, with scale giving the count of binary fraction digits used when
    /// the value is printed.
    /// </summary>
    private readonly ArbitraryPrecisionInteger value;
    private readonly int scale;

    /// <summary>
    /// Scale must be zero or more; a negative scale throws ArgumentException, while zero means the
    /// value is printed as a plain integer.
    /// </summary>
    public FixedPointNumber(ArbitraryPrecisionInteger value, int scale) {
        if (scale < 0) {
            throw new System.ArgumentException(StringLookup.Get(-1029530658));
        }
        this.value = value;
        this.scale = scale;
    }

    /// <summary>
    /// Prints the integer part, a dot, and exactly scale fraction digits taken from
    /// fraction.ToString(2), padded with leading zeros. For example, with scale 2 and value 13, if
    /// Floor yields 3 then fraction = 13 - (3 &lt;&lt; 2) = 1, printed "1" and padded to "01",
    /// giving "3.01".
    /// </summary>
    public override string ToString() {
        if (scale == 0) {
            return value.ToString();
        }
        ArbitraryPrecisionInteger floor = Floor();
        ArbitraryPrecisionInteger fraction = value.Subtract(floor.ShiftLeft(scale));
        // For negative values the fraction is taken as its complement against 1 << scale. For
        // example, with scale 2 and value -13, if Floor yields -4 then fraction = -13 + 16 = 3 and
        // becomes 4 - 3 = 1.
        if (value.GetSign() < 0) {
            fraction = ArbitraryPrecisionInteger.One.ShiftLeft(scale).Subtract(fraction);
        }
        // A negative integer part with a non-zero fraction is moved up by one, so the -4 in the
        // example above becomes -3 and the text reads "-3.01".
        if (floor.GetSign() == -1 && !fraction.Equals(ArbitraryPrecisionInteger.Zero)) {
            floor = floor.Add(ArbitraryPrecisionInteger.One);
        }
        string integerText = floor.ToString();
        char[] fractionChars = new char[scale];
        string fractionBits = fraction.ToString(2);
        int bitCount = fractionBits.Length;
        // Number of leading zeros needed so that the fraction digits fill exactly scale
        // characters, e.g. 2 - 1 = 1 for the digits "1".
        int padding = scale - bitCount;
        for (int i = 0; i < padding; i++) {
            fractionChars[i] = '0';
        }
        for (int j = 0; j < bitCount; j++) {
            fractionChars[padding + j] = fractionBits[j];
        }
        string fractionText = new string(fractionChars);
        System.Text.StringBuilder builder = new System.Text.StringBuilder(integerText);
        builder.Append('.');
        builder.Append(fractionText);
        return builder.ToString();
    }

    /// <summary>
    /// Equal only when both the raw value and the scale match, so the same amount stored at
    /// different scales counts as different.
    /// </summary>
    public override bool Equals(object obj) {
        if (this == obj) {
            return true;
        }
        FixedPointNumber other = obj as FixedPointNumber;
        if (other == null) {
            return false;
        }
        return value.Equals(other.value) && scale == other.scale;
    }

    /// <summary>
    /// XORs the value's hash with the scale, so equal numbers always hash alike, as Equals
    /// requires.
    /// </summary>
    public override int GetHashCode() {
        return value.GetHashCode() ^ scale;
    }

    /// <summary>
    /// The integer part, rounded down: the value shifted right by scale binary digits.
    /// </summary>
    private ArbitraryPrecisionInteger Floor() {
        return value.ShiftRight(scale);
    }
}
