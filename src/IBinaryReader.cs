/*
 * IBinaryReader: the interface IBinaryReader.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// ReadUShort returns int, which holds the whole 0 to 65535 range without a sign problem. Read
/// comes in two forms, with and without a count, and both return int.
/// </summary>
internal interface IBinaryReader
{
    int Read();
    byte ReadByte();
    byte PeekByte();
    short ReadShort();
    int ReadUShort();
    int ReadInt();
    long ReadLong();
    long ReadULong();
    float ReadFloat();
    double ReadDouble();
    int Read(int count);
}
