/*
 * HatchStyle: the enum HatchStyle (BackwardDiagonal, ForwardDiagonal, Horizontal, Vertical).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The order differs from NativeHatchStyle: Horizontal is 2 here, while NativeHatchStyle uses 0 for
/// HS_HORIZONTAL and 2 for HS_FDIAGONAL. A plain integer cast would therefore turn Horizontal into
/// a forward diagonal, so map by member.
/// </summary>
internal enum HatchStyle : int
{
    BackwardDiagonal = 0,
    ForwardDiagonal = 1,
    Horizontal = 2,
    Vertical = 3,
}
