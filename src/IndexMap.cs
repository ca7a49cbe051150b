/*
 * Exposes an int-to-int dictionary that starts empty and that callers read and fill directly.
 */
using System.Collections.Generic;

internal sealed class IndexMap
{
    internal Dictionary<int, int> Map = new Dictionary<int, int>();

    public IndexMap()
    {
    }
}
