internal sealed partial class ObjectReference : ObjectBase
{
    private ushort _generation;
    private ObjectTarget _target;
    private uint _number;

    public ObjectReference(HuffmanNode node, uint number)
        : base(node)
    {
        SetNumber(number);
    }

    /// <summary>
    /// Formats only the object number through a new NameHashTable; generation and target play no
    /// part.
    /// </summary>
    public override string ToString()
    {
        NameHashTable table = new NameHashTable();
        return table.Format(GetNumber());
    }

    internal void SetNumber(uint number)
    {
        _number = number;
    }

    internal uint GetNumber()
    {
        return _number;
    }
}
