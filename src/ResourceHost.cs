internal sealed partial class ResourceHost : ColumnSpecBase {
    private FormXObject primaryStream;
    private FormXObject secondaryStream;

    private PropertyBag properties = new PropertyBag();

    private string firstName = StringLookup.Get(-1029333703);
    private string secondName = StringLookup.Get(-1029333745);

    public ResourceHost() {
        // The property bag already exists before the constructor body runs, so OnItemActivated can
        // be registered as its handler here.
        properties.AddHandler(new ItemActivatedHandler(OnItemActivated));
    }

    private bool isModified;

    /// <summary>
    /// A change reported by the dictionary marks the resources modified.
    /// </summary>
    private void OnItemActivated(object sender, ReportEventArgs e) {
        isModified = true;
    }
}
