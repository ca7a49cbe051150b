/// <summary>
/// Text renderer whose constructor calls gul(true) and then zni; the text overload then passes the
/// text to znf.
/// </summary>
internal sealed class DefaultTextRenderer : TextRendererBase
{
    public DefaultTextRenderer()
    {
        gul(true);
        zni();
    }

    public DefaultTextRenderer(string text) : this()
    {
        znf(text);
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
