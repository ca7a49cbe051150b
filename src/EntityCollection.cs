/*
 * Collection of EntityItem values tied to a RenderContext4, plus int-keyed handles. The
 * constructor always starts both empty, never null.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed partial class EntityCollection : EntityBase, IEnumerable<EntityItem>, IEnumerable
{
    private RenderContext4 context;
    private List<EntityItem> items;
    private Dictionary<int, Handle> handles;

    internal EntityCollection(RenderContext4 context)
    {
        this.context = context;
        items = new List<EntityItem>();
        handles = new Dictionary<int, Handle>();
    }

    /// <summary>
    /// The backing list's enumerator is returned directly, so changing the list during a foreach
    /// throws InvalidOperationException.
    /// </summary>
    public IEnumerator<EntityItem> GetEnumerator()
    {
        return items.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
