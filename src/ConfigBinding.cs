/// <summary>
/// Binds a ContentTagInfo to a PdfExportOptions instance and keeps both as read-only references set
/// once at construction.
/// </summary>
internal sealed class ConfigBinding : BindingBase, IBinding
{
    readonly ContentTagInfo source;
    readonly PdfExportOptions options;

    internal ConfigBinding(ContentTagInfo source, PdfExportOptions options)
    {
        this.source = source;
        this.options = options;
    }
}
