/*
 * OutlineTextMetric: the struct OutlineTextMetric.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Size is the first field and Filler is a single byte between TextMetrics and PanoseNumber.
/// FamilyName, FaceName, StyleName and FullName are held as nint values, not strings, so reading a
/// name needs an explicit conversion.
/// </summary>
internal struct OutlineTextMetric
{
    public uint Size;
    public NativeTextMetric TextMetrics;
    public byte Filler;
    public Panose PanoseNumber;
    public uint Selection;
    public uint Type;
    public int CharSlopeRise;
    public int CharSlopeRun;
    public int ItalicAngle;
    public uint EmSquare;
    public int Ascent;
    public int Descent;
    public uint LineGap;
    public uint CapEmHeight;
    public uint XHeight;
    public IntEdgeRect FontBox;
    public int MacAscent;
    public int MacDescent;
    public uint MacLineGap;
    public uint MinimumPpem;
    public PackedSize SubscriptSize;
    public PackedSize SubscriptOffset;
    public PackedSize SuperscriptSize;
    public PackedSize SuperscriptOffset;
    public uint StrikeoutSize;
    public int StrikeoutPosition;
    public int UnderscoreSize;
    public int UnderscorePosition;
    public nint FamilyName;
    public nint FaceName;
    public nint StyleName;
    public nint FullName;
}
