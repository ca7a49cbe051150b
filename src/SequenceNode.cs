/*
 * Pairs an object identifier with optional parameters, or stores an identifier and a value as a
 * two-item NodeList. Each constructor fills only the fields for its own input form.
 */
using System;

internal sealed class SequenceNode : IdentifiedValue
{
    private NodeList nodes;
    private ObjectIdentifier identifier;
    private IdentifiedValue parameters;
    private bool hasParameters;
    internal SequenceNode(ObjectIdentifierValue id, EncodedValue2 value)
    {
        nodes = new NodeList();
        nodes.GetItems().Add((object)id);
        nodes.GetItems().Add((object)value);
    }
    internal SequenceNode(ObjectIdentifier id)
    {
        identifier = id;
    }
    internal SequenceNode(string id)
    {
        identifier = new ObjectIdentifier(id);
    }
    internal SequenceNode(ObjectIdentifier id, IdentifiedValue value)
    {
        identifier = id;
        parameters = value;
        // hasParameters is set even when value is null, so explicitly given parameters stay
        // distinct from absent ones.
        hasParameters = true;
    }
    internal SequenceNode(NodeList list)
    {
        // The list must hold one or two items; an empty list or a longer one throws
        // ArgumentException.
        if (list.GetCount() < 1 || list.GetCount() > 2)
        {
            throw new ArgumentException(StringLookup.Get(-1029555890));
        }
        identifier = ObjectIdentifier.GetInstance((object)list[0]);
        // A second item marks parameters as present and is stored as it is, without conversion.
        hasParameters = list.GetCount() == 2;
        if (hasParameters)
        {
            parameters = list[1];
        }
    }
}
