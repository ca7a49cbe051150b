internal sealed class ArgumentBinding : IdentifiedValue {
    private Asn1AnyValue value;
    private ByteStringValue bytes;

    /// <summary>
    /// Reads a node list whose first item is always wrapped as the value. A byte string is parsed
    /// from the second item only when the list has exactly two items. With one item bytes stays
    /// null, and with three or more items nothing after the first is read.
    /// </summary>
    private ArgumentBinding(NodeList items) {
        NodeFactory factory = new NodeFactory();
        value = new Asn1AnyValue(factory.Create(items[0]));
        if (items.GetCount() == 2) {
            ByteStringValue parser = new ByteStringValue();
            // The second item is cast to TaggedObject, so a second item of another type makes this
            // cast throw.
            bytes = parser.FromTagged((TaggedObject)(object)items[1], true);
        }
    }

    /// <summary>
    /// SEQUENCE { value, [0] EXPLICIT bytes OPTIONAL }.
    /// </summary>
    public override Asn1ValueBase Identity() {
        return NodeList.Of(value, bytes == null ? null : new ContextValue(true, 0, bytes));
    }
}
