/// <summary>
/// Text renderer whose constructor calls SetAutoFit(true) and then zni; the text overload then passes the
/// text to SetText.
/// </summary>
internal sealed class DefaultTextRenderer : TextRendererBase
{
    public DefaultTextRenderer()
    {
        SetAutoFit(true);
        zni();
    }

    public DefaultTextRenderer(string text) : this()
    {
        SetText(text);
    }

    /// <summary>
    /// Default setup: single line, text aligned to the bottom.
    /// </summary>
    private void zni()
    {
        IsMultiline = false;
        VerticalAlign = TextRendererVerticalAlign.Bottom;
    }
}
