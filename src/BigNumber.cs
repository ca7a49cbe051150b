/*
 * Signed integers of fixed width, stored as 70 little-endian 32-bit limbs in two's complement. The
 * top bit of limb 69 is the sign, and a negative value fills every limb above its magnitude with
 * ones. Constructors load longs, ulongs, most-significant-first uint arrays and big-endian byte
 * arrays. The operators compare, negate, subtract, multiply, decrement, shift left and take
 * remainders directly on the limbs. A result that leaves the 2240-bit range throws
 * ArithmeticException instead of wrapping. The remainder operator passes its division to
 * SingleLimbDivide or MultiLimbDivide, depending on how many limbs the divisor has.
 */
#pragma warning disable CS1591

internal sealed partial class BigNumber
{
    /// <summary>
    /// Limb 0 is least significant. For non-negative values, the limbs at and above dataLength must
    /// be zero. Comparison and subtraction read limbs up to the larger operand's length, so they
    /// rely on those limbs being zero.
    /// </summary>
    private uint[] data;
    /// <summary>
    /// Number of limbs in use after high zero limbs are trimmed. Zero counts as one limb. Negative
    /// values normally use 70, because their top limbs are all ones.
    /// </summary>
    private int dataLength;

    internal BigNumber()
    {
        data = new uint[70];
        dataLength = 1;
    }

    internal BigNumber(long value)
    {
        data = new uint[70];
        long original = value;
        dataLength = 0;
        // An arithmetic right shift leaves a negative input at -1 once its bits run out. The loop
        // therefore runs to 70 limbs and sign-extends with 0xFFFFFFFF. For -1 every limb becomes
        // 0xFFFFFFFF and dataLength is 70. For 5 only limb 0 is set and dataLength is 1.
        while (value != 0L && dataLength < 70)
        {
            data[dataLength] = (uint)(value & 0xFFFFFFFFL);
            value >>= 32;
            dataLength++;
        }
        // Rejects input whose stored sign bit disagrees with the sign of the original value.
        if (original > 0L)
        {
            if (value != 0L || (data[69] & 0x80000000u) != 0u)
            {
                throw new System.ArithmeticException(StringLookup.Get(-1029508751));
            }
        }
        else if (original < 0L)
        {
            if (value != -1L || (data[dataLength - 1] & 0x80000000u) == 0u)
            {
                throw new System.ArithmeticException(StringLookup.Get(-1029508967));
            }
        }
        // A zero input writes no limbs, so one zero limb is counted.
        if (dataLength == 0)
        {
            dataLength = 1;
        }
    }

    private BigNumber(BigNumber other)
    {
        // Copies the used limbs into a new 70-limb array, so the copy shares no storage with its
        // source.
        data = new uint[70];
        dataLength = other.dataLength;
        for (int i = 0; i < dataLength; i++)
        {
            data[i] = other.data[i];
        }
    }

    private BigNumber(uint[] value)
    {
        // Reverses a most-significant-first array into limbs. For example, {1, 2} gives limb 0 =
        // 2, limb 1 = 1 and dataLength 2. More than 70 entries throw, and leading zero entries are
        // trimmed.
        dataLength = value.Length;
        if (dataLength > 70)
        {
            throw new System.ArithmeticException(StringLookup.Get(-1029508960));
        }
        data = new uint[70];
        int source = dataLength - 1;
        int target = 0;
        while (source >= 0)
        {
            data[target] = value[source];
            source--;
            target++;
        }
        while (dataLength > 1 && data[dataLength - 1] == 0u)
        {
            dataLength--;
        }
    }

    internal BigNumber(byte[] value)
    {
        // Reads big-endian bytes four at a time from the end, and the one to three leftover
        // leading bytes form the top limb. For {01, 02, 03, 04, 05}: dataLength is 2, limb 0 =
        // 0x02030405 and limb 1 = 0x01. More than 280 bytes throw.
        dataLength = value.Length >> 2;
        int leftover = value.Length & 3;
        if (leftover != 0)
        {
            dataLength++;
        }
        if (dataLength > 70)
        {
            throw new System.ArithmeticException(StringLookup.Get(-1029508960));
        }
        data = new uint[70];
        int position = value.Length - 1;
        int index = 0;
        while (position >= 3)
        {
            data[index] = ((uint)value[position - 3] << 24) + ((uint)value[position - 2] << 16) + ((uint)value[position - 1] << 8) + value[position];
            position -= 4;
            index++;
        }
        if (leftover == 1)
        {
            data[dataLength - 1] = value[0];
        }
        else if (leftover == 2)
        {
            data[dataLength - 1] = ((uint)value[0] << 8) + value[1];
        }
        else if (leftover == 3)
        {
            data[dataLength - 1] = ((uint)value[0] << 16) + ((uint)value[1] << 8) + value[2];
        }
        while (dataLength > 1 && data[dataLength - 1] == 0u)
        {
            dataLength--;
        }
    }

    private BigNumber(ulong value)
    {
        // An unsigned input fills at most two limbs, so the result is always non-negative.
        data = new uint[70];
        dataLength = 0;
        while (value != 0ul && dataLength < 70)
        {
            data[dataLength] = (uint)(value & 0xFFFFFFFFul);
            value >>= 32;
            dataLength++;
        }
        if (value != 0ul || (data[69] & 0x80000000u) != 0u)
        {
            throw new System.ArithmeticException(StringLookup.Get(-1029508751));
        }
        if (dataLength == 0)
        {
            dataLength = 1;
        }
    }

    public static bool operator <(BigNumber left, BigNumber right)
    {
        int index = 69;
        // If the signs differ, the sign bit alone decides. Otherwise limbs are compared from the
        // highest used one downward. In two's complement this unsigned limb order also ranks
        // negatives correctly: -1, all ones, is greater than -2. Equal values give false.
        if ((left.data[index] & 0x80000000u) != 0u && (right.data[index] & 0x80000000u) == 0u)
        {
            return true;
        }
        if ((left.data[index] & 0x80000000u) == 0u && (right.data[index] & 0x80000000u) != 0u)
        {
            return false;
        }
        index = (left.dataLength > right.dataLength ? left.dataLength : right.dataLength) - 1;
        while (index >= 0 && left.data[index] == right.data[index])
        {
            index--;
        }
        if (index >= 0)
        {
            return left.data[index] < right.data[index];
        }
        return false;
    }

    public static bool operator >(BigNumber left, BigNumber right)
    {
        // Mirror of the less-than operator. Equal values give false here as well.
        int index = 69;
        if ((left.data[index] & 0x80000000u) != 0u && (right.data[index] & 0x80000000u) == 0u)
        {
            return false;
        }
        if ((left.data[index] & 0x80000000u) == 0u && (right.data[index] & 0x80000000u) != 0u)
        {
            return true;
        }
        index = (left.dataLength > right.dataLength ? left.dataLength : right.dataLength) - 1;
        while (index >= 0 && left.data[index] == right.data[index])
        {
            index--;
        }
        if (index >= 0)
        {
            return left.data[index] > right.data[index];
        }
        return false;
    }

    public static BigNumber operator -(BigNumber value)
    {
        // Zero returns early because its negation keeps the same sign bit, and the check below
        // would reject that.
        if (value.dataLength == 1 && value.data[0] == 0u)
        {
            return new BigNumber();
        }
        BigNumber result = new BigNumber(value);
        // Two's-complement negation over all 70 limbs: invert each limb, then add 1 with carry.
        // For example, 1 becomes all ones, which is -1.
        for (int i = 0; i < 70; i++)
        {
            result.data[i] = ~value.data[i];
        }
        long carry = 1L;
        for (int i = 0; carry != 0L && i < 70; i++)
        {
            long sum = result.data[i];
            sum++;
            result.data[i] = (uint)(sum & 0xFFFFFFFFL);
            carry = sum >> 32;
        }
        // With zero excluded, only the most negative value (limb 69 = 0x80000000, all others 0)
        // keeps its sign after negation, so only that value throws here.
        if ((value.data[69] & 0x80000000u) == (result.data[69] & 0x80000000u))
        {
            throw new System.ArithmeticException(StringLookup.Get(-1029508924));
        }
        // The length is recomputed from 70 because negating a short positive value fills every
        // high limb with ones.
        result.dataLength = 70;
        while (result.dataLength > 1 && result.data[result.dataLength - 1] == 0u)
        {
            result.dataLength--;
        }
        return result;
    }

    public static BigNumber operator %(BigNumber dividend, BigNumber divisor)
    {
        BigNumber quotient = new BigNumber();
        BigNumber remainder = new BigNumber(dividend);
        // The remainder takes the dividend's sign and ignores the divisor's. Both operands are
        // made non-negative, and the result is negated back if the dividend was negative. So -7 %
        // 3 divides 7 by 3 and then negates the remainder.
        bool negative = false;
        if ((dividend.data[69] & 0x80000000u) != 0u)
        {
            dividend = -dividend;
            negative = true;
        }
        if ((divisor.data[69] & 0x80000000u) != 0u)
        {
            divisor = -divisor;
        }
        // When |dividend| < |divisor|, the original dividend is returned with its sign, because
        // remainder was copied before the negation.
        if (dividend < divisor)
        {
            return remainder;
        }
        // A one-limb divisor goes to SingleLimbDivide and a longer one to MultiLimbDivide. Both
        // receive the empty quotient and the remainder copy.
        if (divisor.dataLength == 1)
        {
            SingleLimbDivide(dividend, divisor, quotient, remainder);
        }
        else
        {
            MultiLimbDivide(dividend, divisor, quotient, remainder);
        }
        if (negative)
        {
            return -remainder;
        }
        return remainder;
    }

    public static implicit operator BigNumber(long value)
    {
        return new BigNumber(value);
    }

    public static implicit operator BigNumber(ulong value)
    {
        return new BigNumber(value);
    }

    /// <summary>
    /// int and uint widen through long and ulong, so they pass the same checks.
    /// </summary>
    public static implicit operator BigNumber(int value)
    {
        return new BigNumber(value);
    }

    public static implicit operator BigNumber(uint value)
    {
        return new BigNumber((ulong)value);
    }

    public static BigNumber operator --(BigNumber value)
    {
        BigNumber result = new BigNumber(value);
        bool borrow = true;
        int index = 0;
        // Subtracts 1 from limb 0 and carries the borrow upward while a limb drops below zero. For
        // limbs {0, 1}: limb 0 becomes 0xFFFFFFFF, limb 1 becomes 0, the loop ends with index 2,
        // and trimming leaves one limb, 0xFFFFFFFF.
        for (; borrow && index < 70; index++)
        {
            long digit = result.data[index];
            digit--;
            result.data[index] = (uint)(digit & 0xFFFFFFFFL);
            if (digit >= 0L)
            {
                borrow = false;
            }
        }
        // A borrow that runs past the used limbs widens the length. Decrementing 0 sets all 70
        // limbs to 0xFFFFFFFF, which is -1.
        if (index > result.dataLength)
        {
            result.dataLength = index;
        }
        while (result.dataLength > 1 && result.data[result.dataLength - 1] == 0u)
        {
            result.dataLength--;
        }
        int last = 69;
        // Overflow can come only from the most negative value, whose decrement would flip the sign
        // to positive.
        if ((value.data[last] & 0x80000000u) != 0u && (result.data[last] & 0x80000000u) != (value.data[last] & 0x80000000u))
        {
            throw new System.ArithmeticException(StringLookup.Get(-1029508893));
        }
        return result;
    }

    public static BigNumber operator <<(BigNumber value, int shift)
    {
        BigNumber result = new BigNumber(value);
        // ShiftLeft works in place on the copied limbs, and its return value becomes the used
        // length.
        result.dataLength = ShiftLeft(result.data, shift);
        return result;
    }

    public static BigNumber operator *(BigNumber left, BigNumber right)
    {
        int last = 69;
        bool leftNegative = false;
        bool rightNegative = false;
        // Both operands are made non-negative and their signs are remembered, so the product's
        // sign can be restored at the end.
        try
        {
            if ((left.data[last] & 0x80000000u) != 0u)
            {
                leftNegative = true;
                left = -left;
            }
            if ((right.data[last] & 0x80000000u) != 0u)
            {
                rightNegative = true;
                right = -right;
            }
        }
        catch (System.Exception)
        {
        }
        BigNumber result = new BigNumber();
        try
        {
            // Schoolbook multiplication: each nonzero limb of left is multiplied by every limb of
            // right and added into the result at offset i. The 64-bit sum cannot overflow, because
            // (2^32 - 1)^2 + 2(2^32 - 1) equals exactly 2^64 - 1.
            for (int i = 0; i < left.dataLength; i++)
            {
                if (left.data[i] != 0u)
                {
                    ulong carry = 0ul;
                    int k = i;
                    for (int j = 0; j < right.dataLength; j++, k++)
                    {
                        ulong product = left.data[i] * (ulong)right.data[j] + result.data[k] + carry;
                        result.data[k] = (uint)(product & 0xFFFFFFFFul);
                        carry = product >> 32;
                    }
                    if (carry != 0ul)
                    {
                        // The final carry goes into the first limb that this row has not yet
                        // written.
                        result.data[i + right.dataLength] = (uint)carry;
                    }
                }
            }
        }
        catch (System.Exception)
        {
            // A write past limb 69 raises IndexOutOfRangeException, which is reported here as an
            // ArithmeticException.
            throw new System.ArithmeticException(StringLookup.Get(-1029509096));
        }
        // A product needs at most the sum of the operand lengths in limbs. That sum is capped at
        // 70 and then trimmed.
        result.dataLength = left.dataLength + right.dataLength;
        if (result.dataLength > 70)
        {
            result.dataLength = 70;
        }
        while (result.dataLength > 1 && result.data[result.dataLength - 1] == 0u)
        {
            result.dataLength--;
        }
        // A set sign bit in the unsigned product means overflow. The one exception is when the
        // signs differ and the product is exactly the most negative value: that value is its own
        // negation, so it is already the correct answer.
        if ((result.data[last] & 0x80000000u) != 0u)
        {
            if (leftNegative != rightNegative && result.data[last] == 0x80000000u)
            {
                if (result.dataLength == 1)
                {
                    return result;
                }
                bool isMinimum = true;
                for (int i = 0; i < result.dataLength - 1 && isMinimum; i++)
                {
                    if (result.data[i] != 0u)
                    {
                        isMinimum = false;
                    }
                }
                if (isMinimum)
                {
                    return result;
                }
            }
            throw new System.ArithmeticException(StringLookup.Get(-1029509096));
        }
        if (leftNegative != rightNegative)
        {
            return -result;
        }
        return result;
    }

    public static BigNumber operator -(BigNumber left, BigNumber right)
    {
        BigNumber result = new BigNumber();
        // Subtracts limb by limb across the longer operand's length, carrying a borrow of 1
        // whenever a limb difference is negative.
        result.dataLength = left.dataLength > right.dataLength ? left.dataLength : right.dataLength;
        long borrow = 0L;
        for (int i = 0; i < result.dataLength; i++)
        {
            long difference = left.data[i] - (long)right.data[i] - borrow;
            result.data[i] = (uint)(difference & 0xFFFFFFFFL);
            if (difference < 0L)
            {
                borrow = 1L;
            }
            else
            {
                borrow = 0L;
            }
        }
        // A borrow left over at the top means the result is negative, so the unused limbs are
        // filled with ones. For 1 - 2, limb 0 becomes 0xFFFFFFFF with a borrow, and the fill
        // yields -1 across 70 limbs.
        if (borrow != 0L)
        {
            for (int i = result.dataLength; i < 70; i++)
            {
                result.data[i] = uint.MaxValue;
            }
            result.dataLength = 70;
        }
        while (result.dataLength > 1 && result.data[result.dataLength - 1] == 0u)
        {
            result.dataLength--;
        }
        int last = 69;
        // Overflow is possible only when the operands' signs differ. It shows as a result whose
        // sign differs from left's, and here the exception carries no message.
        if ((left.data[last] & 0x80000000u) != (right.data[last] & 0x80000000u) && (result.data[last] & 0x80000000u) != (left.data[last] & 0x80000000u))
        {
            throw new System.ArithmeticException();
        }
        return result;
    }

    /// <summary>
    /// Divides a non-negative dividend by a one-limb divisor: the quotient goes into quotient and
    /// the remainder into remainder (both overwritten).
    /// </summary>
    private static void SingleLimbDivide(BigNumber dividend, BigNumber divisor, BigNumber quotient, BigNumber remainder)
    {
        DivideLimbs(dividend, divisor, quotient, remainder);
    }

    /// <summary>
    /// Divides a non-negative dividend by a divisor of several limbs, like SingleLimbDivide.
    /// </summary>
    private static void MultiLimbDivide(BigNumber dividend, BigNumber divisor, BigNumber quotient, BigNumber remainder)
    {
        DivideLimbs(dividend, divisor, quotient, remainder);
    }

    /// <summary>
    /// Long division of the used limbs, done by System.Numerics.BigInteger.
    /// </summary>
    private static void DivideLimbs(BigNumber dividend, BigNumber divisor, BigNumber quotient, BigNumber remainder)
    {
        System.Numerics.BigInteger q = System.Numerics.BigInteger.DivRem(ToMagnitude(dividend), ToMagnitude(divisor), out System.Numerics.BigInteger r);
        FromMagnitude(q, quotient);
        FromMagnitude(r, remainder);
    }

    private static System.Numerics.BigInteger ToMagnitude(BigNumber value)
    {
        System.Numerics.BigInteger result = System.Numerics.BigInteger.Zero;
        for (int i = value.dataLength - 1; i >= 0; i--)
        {
            result = (result << 32) | value.data[i];
        }
        return result;
    }

    private static void FromMagnitude(System.Numerics.BigInteger magnitude, BigNumber target)
    {
        System.Array.Clear(target.data, 0, target.data.Length);
        int length = 0;
        while (!magnitude.IsZero)
        {
            target.data[length++] = (uint)(magnitude & uint.MaxValue);
            magnitude >>= 32;
        }
        target.dataLength = length == 0 ? 1 : length;
    }

    /// <summary>
    /// Shifts the limbs left by shift bits in place (bits above limb 69 are lost) and returns the
    /// number of limbs then in use.
    /// </summary>
    private static int ShiftLeft(uint[] buffer, int shift)
    {
        int limbs = shift >> 5;
        int bits = shift & 31;
        for (int i = buffer.Length - 1; i >= 0; i--)
        {
            ulong value = i - limbs >= 0 ? (ulong)buffer[i - limbs] << bits : 0;
            if (bits != 0 && i - limbs - 1 >= 0)
            {
                value |= buffer[i - limbs - 1] >> (32 - bits);
            }
            buffer[i] = (uint)value;
        }
        int length = buffer.Length;
        while (length > 1 && buffer[length - 1] == 0u)
        {
            length--;
        }
        return length;
    }
}
