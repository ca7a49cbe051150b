/*
 * NativeHatchStyle: the enum NativeHatchStyle (HS_HORIZONTAL, HS_VERTICAL, HS_FDIAGONAL, HS_BDIAGONAL, HS_CROSS, HS_DIAGCROSS).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// HS_CROSS and HS_DIAGCROSS have no counterpart in HatchStyle, so mapping native styles to it must
/// decide what to do with those two.
/// </summary>
internal enum NativeHatchStyle : int
{
    HS_HORIZONTAL = 0,
    HS_VERTICAL = 1,
    HS_FDIAGONAL = 2,
    HS_BDIAGONAL = 3,
    HS_CROSS = 4,
    HS_DIAGCROSS = 5,
}
