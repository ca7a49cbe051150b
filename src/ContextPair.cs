/*
 * Reads one or two nested NodeLists from a NodeList.
 */
using System;

internal sealed class ContextPair : IdentifiedValue
{
    private NodeList first;
    private NodeList second;
    internal ContextPair(NodeList nodes)
    {
        // Counts outside 1 to 2 throw ArgumentException, with the actual count appended to the
        // message.
        if (nodes.GetCount() < 1 || nodes.GetCount() > 2)
        {
            throw new ArgumentException(string.Concat(StringLookup.Get(-1029511548), nodes.GetCount().ToString()));
        }
        first = NodeList.GetInstance(nodes[0]);
        // The second list stays null when only one item is present.
        if (nodes.GetCount() > 1)
        {
            second = NodeList.GetInstance(nodes[1]);
        }
    }

    /// <summary>
    /// SEQUENCE { first, second OPTIONAL }.
    /// </summary>
    public override Asn1ValueBase Identity()
    {
        return NodeList.Of(first, second);
    }
}
