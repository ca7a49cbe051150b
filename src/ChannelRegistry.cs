/*
 * Registry node that holds tables, readers, writers, maps and a cache. The constructor sets the
 * timestamp to zero and then resets state, so every new instance starts from the same baseline.
 */
using System.Collections.Generic;

internal sealed partial class ChannelRegistry : HuffmanNode
{
    public ChannelRegistry(czr c) : base(c)
    {
        this.SetTimestamp(0);
        this.ResetState();
    }
    private Dictionary<ushort, IndexedChild> children;
    private aoy source;
    private TextRunTable textRuns;
    private atw layout;
    private OpenTypeHeaderTable header;
    private Dictionary<uint, PackedVersion> versions;
    private chc channel;
    private bjg reader;
    private bjs writer;
    private aqm mapping;
    private cwq cache;
    private cuz converter;
    private BindingPair binding;
    private cgq options;
    private long timestamp;
}

/*
 * The members of ChannelRegistry its constructor calls.
 */
internal sealed partial class ChannelRegistry
{
    private void SetTimestamp(long value)
    {
        timestamp = value;
    }

    /// <summary>
    /// Empties the tables and version maps and drops what was read, so the registry starts anew.
    /// </summary>
    private void ResetState()
    {
        children = new Dictionary<ushort, IndexedChild>();
        versions = new Dictionary<uint, PackedVersion>();
        source = null;
        textRuns = null;
        layout = null;
        header = null;
        binding = null;
    }
}
