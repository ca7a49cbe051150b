/*
 * Layers over an image reader, keeping the source, the decoder and lookup tables of a render
 * target set, and an int array. A boolean setting, inverted, decides _enabled.
 */
using System;

internal sealed class StatusDescriptor : LayerBase, ITiledImageSource, IImageGeometry
{
    private static readonly string[][] _names;
    private ITiledImageSource _source;
    private DecoderTable _table;
    private LookupBuffer _lookup;
    private int _mode;
    private SampleBlockBase _first;
    private SampleBlockBase _second;
    private SampleBlockBase _third;
    private int[] _values;
    private bool _enabled;
    /// <summary>
    /// Three row slots whose arrays are not allocated here.
    /// </summary>
    private int[][] _rows = new int[3][];
    private BufferPool _bufferPool = new BufferPool();

    internal StatusDescriptor(ITiledImageSource source, RenderTargetSet targets, int[] values, NestedStringMap settings)
        : base(source)
    {
        _table = targets.Table;
        _lookup = targets.Lookup;
        _source = source;
        _values = values;
        _enabled = !settings.GetBool(StringLookup.Get(-1029580503));
    }

    public override string ToString()
    {
        switch (_mode)
        {
            case 1:
                return StringLookup.Get(-1029580453);
            case 2:
                return StringLookup.Get(-1029580467);
            case 0:
                return StringLookup.Get(-1029659917);
        }
        // Only modes 0, 1 and 2 have a text form; any other value throws instead of returning a
        // string.
        throw new ArgumentException(StringLookup.Get(-1029659873));
    }
}
