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
        ajon()["S"] = new NormalizedString("URI");
        ajon()["URI"] = new EncodedText(_text);
    }

    internal string accz()
    {
        return _text;
    }

    internal void accz(string text)
    {
        SetText(text);
    }

    /// <summary>
    /// The action run after this one (its /Next entry).
    /// </summary>
    internal void izo(ElementBase action)
    {
        next = action;
        ajon().lwx("Next", next);
    }
}
