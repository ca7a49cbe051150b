/// <summary>
/// Holds export options with defaults: the separator comes from a looked-up string, active is true,
/// the limit is -1, and hidden and enabled are false.
/// </summary>
internal sealed class ExportOptions
{
    public string[] Names;
    public string Prefix;
    public bool IsEnabled;
    public string Separator = StringLookup.GetString(-1029333523);
    public bool IsHidden;
    public bool IsActive = true;
    public int Limit = -1;
    public string[] Tags;

    public ExportOptions()
    {
    }
}
