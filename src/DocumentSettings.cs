/// <summary>
/// Groups padding, margins, layout, shape and page setup; only page setup starts filled, from
/// PageSetup.CreateDefault.
/// </summary>
internal sealed class DocumentSettings : SettingsBase
{
    private Thickness _padding;
    private Margins _margins;
    private LayoutData _layout;
    private ShapeBase _shape;
    private PageSetup _pageSetup = PageSetup.CreateDefault();

    public DocumentSettings()
    {
    }
}
