/*
 * Cache built from three dictionaries that start empty, keyed by string to byte arrays, by int to
 * names and by string to objects, plus arrays and a count that start unset.
 */
using System.Collections.Generic;

internal sealed class ContentCache
{
    private Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();

    private double[] values;

    private Dictionary<int, string> names = new Dictionary<int, string>();

    private int count;

    private string[] keys;

    private Dictionary<string, object> objects = new Dictionary<string, object>();

    public ContentCache()
    {
    }
}
