/*
 * WordBox: the class WordBox.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Every field is public and mutable; Line and EndsLine place the word within its line sequence.
/// </summary>
internal sealed class WordBox
{
    public int Index;
    public string Text;
    public float X;
    public float Y;
    public float Width;
    public float Height;
    public string FontName;
    public float FontSize;
    public int Line;
    public bool EndsLine;
}
