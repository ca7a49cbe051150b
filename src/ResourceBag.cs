/*
 * Groups resource settings with named streams, whose keys match exactly and case-sensitively.
 */
using System.Collections.Generic;
using System.IO;

internal sealed class ResourceBag
{
    private bfr fonts;
    private bpq images;
    private vd styles;
    private adj settings;
    private float scale;
    private byte flags;
    internal Dictionary<string, Stream> streams = new Dictionary<string, Stream>();
    internal ResourceBag()
    {
    }
}
