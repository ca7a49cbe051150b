/*
 * Pairs a widget element with an index and a property bag, all passed to the constructor.
 */
using System;

internal class BindingRecord
{
    internal BindingRecord(WidgetElement c, int x, PropertyBag @as)
    {
        this.Target = c;
        this.Index = x;
        this.properties = @as;
    }
    internal WidgetElement Target;
    internal int Index;
    private PropertyBag properties;
    private DocumentRenderer renderer;
}
