/*
 * Creates a subscript/superscript run that owns two Border objects built with itself as owner and
 * sets its flags to SubSuperscript; equations and context start unset.
 */
using System;
internal sealed class ScriptRun : ProxyBase, ISubSuperscriptElement, IEquationSink, IEquationContext
{
    private Context context;

    private Border firstBorder = null;

    private Border secondBorder = null;

    internal EquationSet equations = null;

    internal ScriptRun(IEquationContext owner) : base(owner)
    {
        firstBorder = new Border(this);
        secondBorder = new Border(this);
        this.Flags = EquationNodeKind.SubSuperscript;
    }

    internal override ProxyBase CreateFrom(IEquationContext context)
    {
        return new ScriptRun(context);
    }
}
