/*
 * A fixed-width big-endian counter kept as a byte array together with an integer value. Increment
 * works on the bytes, equality compares the bytes, and the hash code is the integer value.
 * Constructors take raw bytes, a byte, a ushort or an int.
 */
using System;
using System.Text;

internal partial struct BigCounter
{
    private readonly byte[] bytes;
    private int value;
    public BigCounter(byte[] data)
    {
        bytes = data;
        value = ByteConverter.ToInt32(bytes);
    }
    public BigCounter(byte data)
    {
        bytes = new byte[1];
        bytes[0] = data;
        value = data;
    }
    /// <summary>
    /// Reverses the BitConverter order, so on a little-endian host the most significant byte comes
    /// first. For example, 0x0102 becomes {0x01, 0x02}.
    /// </summary>
    public BigCounter(ushort data)
    {
        byte[] raw = BitConverter.GetBytes(data);
        bytes = new byte[raw.Length];
        int last = raw.Length - 1;
        for (int i = 0; i < raw.Length; i++)
        {
            bytes[last - i] = raw[i];
        }
        value = data;
    }
    public BigCounter(int data)
    {
        byte[] raw = BitConverter.GetBytes(data);
        bytes = new byte[raw.Length];
        int last = raw.Length - 1;
        for (int i = 0; i < raw.Length; i++)
        {
            bytes[last - i] = raw[i];
        }
        value = data;
    }
    /// <summary>
    /// Adds one starting at the last byte and carries leftward on a clone, leaving the original
    /// counter unchanged. {0x00, 0xFF} becomes {0x01, 0x00}, and {0xFF, 0xFF} throws
    /// OverflowException, because the width never grows.
    /// </summary>
    public static BigCounter operator ++(BigCounter counter)
    {
        byte[] data = (byte[])counter.bytes.Clone();
        int carry = 1;
        for (int i = data.Length - 1; i >= 0; i--)
        {
            int sum = data[i] + carry;
            carry = sum / 256;
            data[i] = (byte)(sum % 256);
            if (carry == 0)
            {
                break;
            }
        }
        if (carry > 0)
        {
            throw new OverflowException();
        }
        return new BigCounter(data);
    }
    public static bool operator <(BigCounter left, BigCounter right)
    {
        CheckLengths(left, right);
        for (int i = 0; i < left.bytes.Length; i++)
        {
            if (left.bytes[i] > right.bytes[i])
            {
                return false;
            }
            if (left.bytes[i] < right.bytes[i])
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Compares byte by byte over the left operand's length, after CheckLengths.
    /// </summary>
    public static bool operator ==(BigCounter left, BigCounter right)
    {
        CheckLengths(left, right);
        for (int i = 0; i < left.bytes.Length; i++)
        {
            if (left.bytes[i] != right.bytes[i])
            {
                return false;
            }
        }
        return true;
    }
    public static bool operator >(BigCounter left, BigCounter right)
    {
        CheckLengths(left, right);
        for (int i = 0; i < left.bytes.Length; i++)
        {
            if (left.bytes[i] > right.bytes[i])
            {
                return true;
            }
            if (left.bytes[i] < right.bytes[i])
            {
                return false;
            }
        }
        return false;
    }
    public static bool operator !=(BigCounter left, BigCounter right)
    {
        return !(left == right);
    }
    /// <summary>
    /// True when &lt; holds or the bytes are equal.
    /// </summary>
    public static bool operator <=(BigCounter left, BigCounter right)
    {
        if (left < right)
        {
            return true;
        }
        return left == right;
    }
    public static bool operator >=(BigCounter left, BigCounter right)
    {
        if (left > right)
        {
            return true;
        }
        return left == right;
    }
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append('<');
        for (int i = 0; i < bytes.Length; i++)
        {
            builder.AppendFormat(StringLookup.Get(-1029567912), bytes[i]);
        }
        builder.Append(StringLookup.Get(-1029311066));
        builder.Append(this.GetHashCode());
        return builder.ToString();
    }
    /// <summary>
    /// A default struct with null bytes is never equal to anything. Two counters need the same
    /// length and the same bytes to be equal.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (bytes == null)
        {
            return false;
        }
        if (obj is BigCounter)
        {
            BigCounter other = (BigCounter)obj;
            return this.GetLength() == other.GetLength() && this == other;
        }
        return base.Equals(obj);
    }
    public override int GetHashCode()
    {
        // Returns the stored integer value, not a hash of the bytes.
        return GetValue();
    }

    internal int GetLength()
    {
        return bytes.Length;
    }

    internal int GetValue()
    {
        return value;
    }

    /// <summary>
    /// Counters of different widths cannot be compared.
    /// </summary>
    private static void CheckLengths(BigCounter left, BigCounter right)
    {
        if (left.bytes.Length != right.bytes.Length)
        {
            throw new ArgumentException(StringLookup.Get(-1029567912));
        }
    }
}
