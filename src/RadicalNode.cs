/*
 * Equation node whose two Border children both take this node as owner; it is flagged with
 * EquationNodeKind.Radical at construction.
 */
using System;
using System.Collections.Generic;

internal sealed class RadicalNode : ProxyBase, IEquationElement, IEquationSink, IEquationContext {
    private Dictionary<int, object> properties;

    public Border PrimaryChild;
    public Border SecondaryChild;

    internal EquationSet Parent;

    internal RadicalNode(IEquationContext context) : base(context) {
        Flags = EquationNodeKind.Radical;

        SecondaryChild = new Border(this);
        PrimaryChild = new Border(this);
    }

    internal override ProxyBase CreateFrom(IEquationContext context)
    {
        return new RadicalNode(context);
    }

    /// <summary>
    /// The radical's slots: the base under the sign, then the degree.
    /// </summary>
    public EquationLayout GetLayout()
    {
        return new EquationLayout(Flags, PrimaryChild, SecondaryChild);
    }

    /// <summary>
    /// Records whether the radical sign grows with its base.
    /// </summary>
    public void Apply(bool autoSize)
    {
        (properties ??= new Dictionary<int, object>())[(int)EquationNodeKind.Radical] = autoSize;
    }

    /// <summary>
    /// Makes the node a member of an equation set.
    /// </summary>
    public void Apply(EquationSet equations)
    {
        Parent = equations;
    }
}
