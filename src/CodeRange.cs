/*
 * CodeRange: the class CodeRange.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Both bounds are unsigned 32-bit values, wide enough for any Unicode code point.
/// </summary>
internal sealed class CodeRange
{
    private uint start;
    private uint end;
}
