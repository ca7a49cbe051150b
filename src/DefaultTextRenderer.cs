/// <summary>
/// Text renderer whose constructor calls SetAutoFit(true) and then ApplyDefaults; the text overload then passes the
/// text to SetText.
/// </summary>
internal sealed class DefaultTextRenderer : TextRendererBase
{
    public DefaultTextRenderer()
    {
        SetAutoFit(true);
        ApplyDefaults();
    }

    public DefaultTextRenderer(string text) : this()
    {
        SetText(text);
    }

    /// <summary>
    /// Default setup: single line, text aligned to the bottom.
    /// </summary>
    private void ApplyDefaults()
    {
        IsMultiline = false;
        VerticalAlign = TextRendererVerticalAlign.Bottom;
    }
}
