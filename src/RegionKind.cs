/*
 * RegionKind: the enum RegionKind (Rectangle, GraphpicsPath, Empty, Infinity).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The values run consecutively from 268435456, so subtracting that base gives 0 to 3 for
/// Rectangle, GraphpicsPath, Empty and Infinity. default(RegionKind) is 0, which matches none of
/// them.
/// </summary>
internal enum RegionKind : int
{
    Rectangle = 268435456,
    GraphpicsPath = 268435457,
    Empty = 268435458,
    Infinity = 268435459,
}
