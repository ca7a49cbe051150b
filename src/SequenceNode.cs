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
    internal SequenceNode(ObjectIdentifierValue id, Asn1ValueBase value)
    {
        nodes = new NodeList();
        nodes.GetItems().Add(id);
        nodes.GetItems().Add(value);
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
        identifier = ObjectIdentifier.GetInstance(list[0]);
        // A second item marks parameters as present and is stored as it is, without conversion.
        hasParameters = list.GetCount() == 2;
        if (hasParameters)
        {
            parameters = list[1];
        }
    }

    internal static SequenceNode GetInstance(object obj)
    {
        if (obj == null || obj is SequenceNode)
        {
            return (SequenceNode)obj;
        }
        if (obj is ObjectIdentifier id)
        {
            return new SequenceNode(id);
        }
        return new SequenceNode(NodeList.GetInstance(obj));
    }

    internal static SequenceNode FromObject(object obj)
    {
        return GetInstance(obj);
    }

    /// <summary>
    /// The algorithm identifier, whichever form the node was built in.
    /// </summary>
    internal ObjectIdentifier GetAlgorithm()
    {
        if (identifier == null && nodes != null)
        {
            return new ObjectIdentifier(((ObjectIdentifierValue)nodes[0]).GetId());
        }
        return identifier;
    }

    internal IdentifiedValue GetParameters()
    {
        return nodes != null ? nodes[1] : parameters;
    }

    /// <summary>
    /// SEQUENCE { algorithm, parameters OPTIONAL }; parameters given explicitly as null are
    /// written as NULL.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        if (nodes != null)
        {
            return nodes;
        }
        return NodeList.Of(identifier, hasParameters ? parameters ?? DefaultState.Value : null);
    }
}
