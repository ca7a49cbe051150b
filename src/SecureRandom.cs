/*
 * A Random subclass whose values all come from an IRandomGenerator source. NextBytes fills buffers
 * directly from the source, and the integer and double methods shape NextInt and NextLong results
 * into the ranges that Random promises.
 */
using System;

internal sealed partial class SecureRandom : Random
{
    protected IRandomGenerator source;
    private SecureRandom[] shared = new SecureRandom[1];
    private double scale = Math.Pow(2d, 64d);
    internal SecureRandom(IRandomGenerator generator)
    {
        source = generator;
    }
    public override int Next()
    {
        int result;
        do
        {
            // Clearing the sign bit gives 0 to int.MaxValue. int.MaxValue itself is redrawn,
            // because Random.Next must stay below it.
            result = this.NextInt() & int.MaxValue;
        }
        while (result == int.MaxValue);
        return result;
    }
    public override int Next(int maxValue)
    {
        // A maxValue of 0 or 1 always returns 0, and a negative one throws.
        if (maxValue < 2)
        {
            if (maxValue < 0)
            {
                throw new ArgumentOutOfRangeException(StringLookup.Get(-1029508820));
            }
            return 0;
        }
        int bits, result;
        // For a power of two, the 31-bit sample is scaled by multiply and shift. With maxValue 8
        // and sample 2^30, the result is 8 * 2^30 >> 31 = 4.
        if ((maxValue & -maxValue) == maxValue)
        {
            int sample = this.NextInt() & int.MaxValue;
            return (int)(maxValue * (long)sample >> 31);
        }
        // The modulo loop redraws when bits falls in the incomplete last bucket. There, bits -
        // result + maxValue - 1 passes int.MaxValue and wraps negative, and redrawing avoids bias
        // toward small results.
        do
        {
            bits = this.NextInt() & int.MaxValue;
            result = bits % maxValue;
        }
        while (bits - result + (maxValue - 1) < 0);
        return result;
    }
    public override int Next(int minValue, int maxValue)
    {
        // Equal bounds return minValue. A reversed range throws ArgumentException.
        if (maxValue <= minValue)
        {
            if (maxValue == minValue)
            {
                return minValue;
            }
            throw new ArgumentException(StringLookup.Get(-1029508775));
        }
        int range = maxValue - minValue;
        if (range > 0)
        {
            return minValue + this.Next(range);
        }
        // When maxValue - minValue overflows, as with -2e9 and 2e9, raw values are drawn until one
        // falls in [minValue, maxValue).
        int result;
        while (true)
        {
            result = this.NextInt();
            if (result >= minValue)
            {
                if (result < maxValue)
                {
                    break;
                }
            }
        }
        return result;
    }
    public override void NextBytes(byte[] buffer)
    {
        source.WriteRaw(buffer);
    }
    public override double NextDouble()
    {
        // Keeps the top 53 of the 64 random bits, treated as unsigned, and divides by 2^64.
        double sample = Convert.ToDouble((ulong)this.NextLong() >> 11 << 11);
        return sample / scale;
    }

    /// <summary>
    /// A generator over SHA-1 seeded from the system's cryptographic random source and the clock
    /// (RandomSeedSource).
    /// </summary>
    internal SecureRandom() : this(CreateDefaultGenerator())
    {
    }

    private static IRandomGenerator CreateDefaultGenerator()
    {
        BufferPair generator = new BufferPair(new Sha1Engine());
        byte[] seed = new byte[32];
        using (System.Security.Cryptography.RandomNumberGenerator system = System.Security.Cryptography.RandomNumberGenerator.Create())
        {
            system.GetBytes(seed);
        }
        generator.Write(seed);
        generator.Write(RandomSeedSource.Seed);
        return generator;
    }

    /// <summary>
    /// 32 random bits.
    /// </summary>
    internal int NextInt()
    {
        byte[] bytes = new byte[4];
        this.NextBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

    /// <summary>
    /// 64 random bits.
    /// </summary>
    internal long NextLong()
    {
        byte[] bytes = new byte[8];
        this.NextBytes(bytes);
        return BitConverter.ToInt64(bytes, 0);
    }
}
