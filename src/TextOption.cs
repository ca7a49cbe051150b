/*
 * TextOption: the class TextOption (OptionBase).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal sealed class TextOption : OptionBase
{
    private string text;
    private bool enabled;
    private int index;
}
