/*
 * PageOptions (moved unchanged out of Source.cs, which is not compiled yet).
 */
/// <summary>
/// Page options that start disabled, with an empty name and PageBoxType.PageArea as the box type.
/// </summary>
internal sealed class PageOptions {
    private bool isEnabled;
    private string name = string.Empty;
    private PageBoxType boxType = PageBoxType.PageArea;

    public PageOptions() {
    }
}
