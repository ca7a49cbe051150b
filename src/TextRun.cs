/// <summary>
/// Text run that defaults to empty text and regular style; tag and stream stay null.
/// </summary>
internal sealed class TextRun
{
    private System.IO.Stream stream;
    
    internal string text;
    internal FontStyleFlags fontStyle;
    internal object tag;

    internal TextRun()
    {
        text = string.Empty;
        fontStyle = FontStyleFlags.Regular;
    }
}
