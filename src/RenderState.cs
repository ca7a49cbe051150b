/// <summary>
/// Starts with no document source and inactive; the constructor sets both explicitly.
/// </summary>
internal sealed class RenderState
{
    private DocumentSource source;
    private bool active;
    
    public RenderState()
    {
        source = DocumentSource.None;
        active = false;
    }
}
