/*
 * UnderlineStyle: the enum UnderlineStyle (None, Single, Double, Dash, DashDotDotHeavy, DashDotHeavy, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Eighteen consecutive members from 0 to 17 on an sbyte base.
/// </summary>
internal enum UnderlineStyle : sbyte
{
    None = 0,
    Single = 1,
    Double = 2,
    Dash = 3,
    DashDotDotHeavy = 4,
    DashDotHeavy = 5,
    DashedHeavy = 6,
    DashLong = 7,
    DashLongHeavy = 8,
    DotDash = 9,
    DotDotDash = 10,
    Dotted = 11,
    DottedHeavy = 12,
    Heavy = 13,
    Wave = 14,
    WavyDouble = 15,
    WavyHeavy = 16,
    Words = 17,
}
