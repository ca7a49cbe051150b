/// <summary>
/// Binds a ConfigSource2 to a PdfExportOptions instance and keeps both as read-only references set
/// once at construction.
/// </summary>
internal sealed class ConfigBinding : BindingBase, IBinding
{
    readonly ConfigSource2 source;
    readonly PdfExportOptions options;

    internal ConfigBinding(ConfigSource2 source, PdfExportOptions options)
    {
        this.source = source;
        this.options = options;
    }
}
