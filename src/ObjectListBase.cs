/*
 * Serves as a base for forwarding nodes tied to an equation context that keep an untyped item
 * list, which starts empty.
 */
using System.Collections.Generic;

internal abstract class ObjectListBase : ForwardingNode, IListener, IEquationContext
{
    internal List<object> Items;

    internal ObjectListBase(IEquationContext context) : base(context)
    {
        this.Items = new List<object>();
    }
}
