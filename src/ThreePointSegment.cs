/*
 * ThreePointSegment: the class ThreePointSegment (ShapeSegment).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Three points stored in the order start, control, end.
/// </summary>
internal sealed class ThreePointSegment : ShapeSegment
{
    private Vector2D2 start;
    private Vector2D2 control;
    private Vector2D2 end;
}
