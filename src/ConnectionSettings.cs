/// <summary>
/// Holds encoding, position and anchor settings; a new instance starts anchored top-left, with
/// 100000 as both its maximum width and height.
/// </summary>
internal sealed class ConnectionSettings
{
    private EncodingOptions encoding;
    private int left;
    private int top;
    private int maxWidth;
    private int maxHeight;
    private AnchorPosition anchor;

    internal ConnectionSettings()
    {
        maxWidth = 100000;
        maxHeight = 100000;
        anchor = AnchorPosition.TopLeft;
    }
}
