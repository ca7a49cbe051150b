/*
 * Passes the block and value_11 to ActionBase with null, keeps the options, then hands value_12 to
 * vzx.
 */
using System.Collections.Generic;

internal sealed partial class TileIndex : ActionBase
{
    private IndexMap firstMap;
    private IndexMap secondMap;
    private IList<int> indices;
    private aeb options;
    private Dictionary<int, Dictionary<int, dco>> entriesByKey = new Dictionary<int, Dictionary<int, dco>>();
    private IDictionary<int, dco[]> entryArrays = new Dictionary<int, dco[]>();
    internal TileIndex(LayoutBlockBase value_10, int value_11, int value_12, aeb value_13)
        : base(value_10, value_11, null)
    {
        // Stored before vzx runs, so vzx can read it.
        options = value_13;
        vzx(value_12);
    }
}
