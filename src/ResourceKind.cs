/*
 * ResourceKind: the enum ResourceKind (Dimensions, Font, Colorant, Thumbnail, Job).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ResourceKind : int
{
    Dimensions = 0,
    Font = 1,
    Colorant = 2,
    Thumbnail = 3,
    Job = 4,
}
