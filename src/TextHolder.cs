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

    private ElementBase next;

    /// <summary>
    /// Sets the URI the action opens (its /URI entry).
    /// </summary>
    internal void SetText(string text)
    {
        _text = text ?? string.Empty;
        GetDictionary()["S"] = new NormalizedString("URI");
        GetDictionary()["URI"] = new EncodedText(_text);
    }

    internal string GetText()
    {
        return _text;
    }

    /// <summary>
    /// The action run after this one (its /Next entry).
    /// </summary>
    internal void SetNext(ElementBase action)
    {
        next = action;
        GetDictionary().Set("Next", next);
    }
}
