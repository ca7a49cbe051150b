/*
 * INodeValueHolder: the interface INodeValueHolder.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface INodeValueHolder
{
    bool Matches(INodeValueHolder other);
    NodeValue GetValue();
    void SetValue(NodeValue value);
}
