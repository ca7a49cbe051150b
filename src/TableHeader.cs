/*
 * TableHeader: the struct TableHeader.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// All three are signed ints, so a checksum above int.MaxValue is stored as a negative number.
/// Comparing it with a sum computed as uint needs an unchecked cast.
/// </summary>
internal struct TableHeader
{
    public int Offset;
    public int Length;
    public int Checksum;
}
