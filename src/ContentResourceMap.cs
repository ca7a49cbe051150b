/*
 * Holds a view host, font and image name prefixes, a value list of items, and annotations keyed by
 * their dictionaries. The host constructor rejects null; the parameterless one leaves the host
 * unset.
 */
using System;
using System.Collections.Generic;

internal class ContentResourceMap : ObjectEnumerable, ColumnSpecBase
{
    private ViewHost _host;
    internal bool IsLoaded;
    private string _fontPrefix = StringLookup.Get(-1029596533);
    private string _imagePrefix = StringLookup.Get(-1029596480);
    private ValueList _items = new ValueList();
    private Dictionary<PropertyBag, Annotation> _annotations = new Dictionary<PropertyBag, Annotation>();

    public ContentResourceMap()
    {
    }

    public ContentResourceMap(ViewHost host)
    {
        if (host == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029596653));
        }
        _host = host;
    }
}
