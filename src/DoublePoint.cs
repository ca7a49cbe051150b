/*
 * DoublePoint: the class DoublePoint.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal sealed class DoublePoint
{
    private double x;
    private double y;
}
