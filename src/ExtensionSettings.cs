/*
 * Settings holder for page options, page config and cqo options. Prefix and suffix start as empty
 * strings rather than null, and the enabled flag starts off.
 */
#pragma warning disable CS1591


internal sealed class ExtensionSettings
{
    private PageOptions pageOptions;
    private PageConfig pageConfig;
    private cqo options;
    private bool isEnabled;
    private string prefix = string.Empty;
    private string suffix = string.Empty;
    public ExtensionSettings()
    {
    }
}
