/// <summary>
/// Holds one NodeValue given at construction in a private field.
/// </summary>
internal sealed class ScriptWrapper
{
    private NodeValue node;
    
    public ScriptWrapper(NodeValue value)
    {
        node = value;
    }
}
