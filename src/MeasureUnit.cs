/*
 * MeasureUnit: the enum MeasureUnit (Inch, Pica, Point, Centimeter, Millimeter).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The numbers skip 2 and 5, so they are not a dense zero-based index; an array indexed by this
/// enum needs seven slots, or code should look values up by member.
/// </summary>
internal enum MeasureUnit : int
{
    Inch = 0,
    Pica = 1,
    Point = 3,
    Centimeter = 4,
    Millimeter = 6,
}
