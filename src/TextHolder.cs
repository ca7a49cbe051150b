internal sealed partial class TextHolder : ElementBase
{
    /// <summary>
    /// Starts as an empty string, so the parameterless constructor never leaves null.
    /// </summary>
    private string _text = string.Empty;

    public TextHolder()
    {
    }

    public TextHolder(string text)
    {
        SetText(text);
    }
}
