/*
 * Maps names to integer indices, starting empty; construction casts the builder to PropertyBag and
 * passes it to Initialize.
 */
using System.Collections.Generic;
internal sealed partial class NameTable : ObjectEnumerable
{
    private PropertyBag properties;

    private Dictionary<string, int> indices = new Dictionary<string, int>();

    internal NameTable(AnnotationBuilder builder)
    {
        this.Initialize(builder);
    }

    /// <summary>
    /// Keeps the dictionary the table reads from.
    /// </summary>
    private void Initialize(PropertyBag bag)
    {
        properties = bag;
    }
}
