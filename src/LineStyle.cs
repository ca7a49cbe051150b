/*
 * LineStyle: the enum LineStyle (None, Solid, Dash, DashDot, DashDotDot, DashLongDash, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum LineStyle : int
{
    None = 0,
    Solid = 1,
    Dash = 2,
    DashDot = 3,
    DashDotDot = 4,
    DashLongDash = 5,
    DashLongDashDot = 6,
    RoundDot = 7,
    SquareDot = 8,
    SystemDashDot = 9,
    Dot = 10,
}
