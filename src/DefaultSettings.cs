/// <summary>
/// Document settings with a fresh NodeKey, a margin of 1.42 on both axes, no mode and font
/// embedding on by default.
/// </summary>
internal sealed class DefaultSettings : SettingsBase
{
    private NodeKey key;
    private AssetIndex margin;
    private string title;
    private SettingsMode mode;
    private bool embedFonts = true;
    private string subject;
    private string author;
    private string keywords;
    private string creator;
    private string producer;
    private string language;

    internal DefaultSettings()
    {
        key = NodeKey.Create();
        margin = new AssetIndex(1.42f, 1.42f);
        mode = SettingsMode.None;
    }
}
