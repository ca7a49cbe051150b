/*
 * Pairs a ByteStream with an object number and passes flag on to the BitSource base.
 */
using System;

internal sealed class NumberedByteStream : BitSource
{
    private readonly ByteStream stream;
    private readonly int objectNumber;

    internal NumberedByteStream(ByteStream stream, int objectNumber, bool flag)
        : base(flag)
    {
        // A negative object number throws before any field is set; zero is accepted.
        if (objectNumber < 0)
            throw new Exception(StringLookup.Get(-1029613361));
        this.stream = stream;
        this.objectNumber = objectNumber;
    }

    // The object's bytes are those of its stream: every read and append goes to it.
    internal override BitSource Append(bool value) { stream.Append(value); return this; }

    internal override BitSource Append(int value) { stream.Append(value); return this; }

    internal override int ReadBits(int index) { return stream.ReadBits(index); }

    internal override byte GetByte(int index) { return stream.GetByte(index); }

    internal override byte[] ReadBytes(int offset, int length) { return stream.ReadBytes(offset, length); }

    internal override bool IsInRange(int offset, int length) { return stream.IsInRange(offset, length); }

    internal override long GetLength() { return stream.GetLength(); }
}
