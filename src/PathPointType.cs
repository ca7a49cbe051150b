/*
 * PathPointType: the enum PathPointType (Start, Line, Bezier3, Bezier, PathTypeMask, DashMode, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The low three bits, taken with PathTypeMask (7), give the point kind, while DashMode, PathMarker
/// and CloseSubpath are flags above that mask. Example: a type byte of 131 masks to 3, a Bezier
/// point, and 131 &amp; 128 is non-zero, so it closes its subpath. Bezier3 and Bezier share 3, so
/// ToString of 3 may print either name.
/// </summary>
internal enum PathPointType : int
{
    Start = 0,
    Line = 1,
    Bezier3 = 3,
    Bezier = 3,
    PathTypeMask = 7,
    DashMode = 16,
    PathMarker = 32,
    CloseSubpath = 128,
}
