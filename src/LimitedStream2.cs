/*
 * Pairs a ByteStream with an object number and passes flag on to the BitSource base.
 */
using System;

internal sealed class LimitedStream2 : BitSource
{
    private readonly ByteStream stream;
    private readonly int objectNumber;

    internal LimitedStream2(ByteStream stream, int objectNumber, bool flag)
        : base(flag)
    {
        // A negative object number throws before any field is set; zero is accepted.
        if (objectNumber < 0)
            throw new Exception(StringLookup.Get(-1029613361));
        this.stream = stream;
        this.objectNumber = objectNumber;
    }
}
