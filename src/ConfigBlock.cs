/// <summary>
/// Holds an enabled flag, a title and a description; both strings start empty.
/// </summary>
internal sealed class ConfigBlock : AnnotationBase
{
    internal bool isEnabled2;
    private string title = string.Empty;
    internal string description = string.Empty;
    internal ConfigBlock()
    {
    }
}
