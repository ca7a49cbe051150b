/*
 * Page settings that start with an empty name, enabled off, and PageBoxType.PageArea as the box
 * type.
 */
#pragma warning disable CS1591

internal sealed class PageConfig
{
    private string name = string.Empty;
    private bool isEnabled;
    private PageBoxType boxType = PageBoxType.PageArea;
    public PageConfig()
    {
    }
}
