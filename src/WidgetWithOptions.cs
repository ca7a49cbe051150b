/// <summary>
/// Passes the engine, page number, index, bounds, name and visibility to the base constructor and
/// keeps the document settings itself.
/// </summary>
internal sealed class WidgetWithOptions : FieldWidgetBase
{
    private DocumentSettings settings;

    internal WidgetWithOptions(ContentGraphics engine, int pageNumber, int index, Rect bounds, string name, DocumentSettings settings, bool visible)
        : base(engine, pageNumber, index, bounds, name, visible)
    {
        this.settings = settings;
    }
}
