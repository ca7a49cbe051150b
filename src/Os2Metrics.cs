/*
 * Os2Metrics: the struct Os2Metrics.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Panose and VendorId are arrays, so a default instance has them null, and copying the struct
/// shares the same array objects rather than duplicating them. UnicodeRange1 to 4 together form a
/// 128-bit range mask, and CodePageRange1 and 2 form a 64-bit one.
/// </summary>
internal struct Os2Metrics
{
    public ushort Version;
    public short AverageCharWidth;
    public ushort WeightClass;
    public ushort WidthClass;
    public short EmbeddingType;
    public short SubscriptXSize;
    public short SubscriptYSize;
    public short SubscriptXOffset;
    public short SubscriptYOffset;
    public short SuperscriptXSize;
    public short SuperscriptYSize;
    public short SuperscriptXOffset;
    public short SuperscriptYOffset;
    public short StrikeoutSize;
    public short StrikeoutPosition;
    public short FamilyClass;
    public byte[] Panose;
    public uint UnicodeRange1;
    public uint UnicodeRange2;
    public uint UnicodeRange3;
    public uint UnicodeRange4;
    public byte[] VendorId;
    public ushort Selection;
    public ushort FirstCharIndex;
    public ushort LastCharIndex;
    public short TypoAscender;
    public short TypoDescender;
    public short TypoLineGap;
    public ushort WinAscent;
    public ushort WinDescent;
    public uint CodePageRange1;
    public uint CodePageRange2;
    public short XHeight;
    public short CapHeight;
    public ushort DefaultChar;
    public ushort BreakChar;
    public ushort MaxContext;
}
