/*
 * Sets up a resource provider by creating an empty defaults map and an empty pending-names list,
 * then a ProviderResourceResolver bound to this provider, which becomes its resolver. Streams and the asset
 * index start null.
 */
using System.Collections.Generic;
using System.IO;

internal sealed class ResourceProvider : ResourceBase
{
    private ResourceResolver resolver;

    private AssetIndex assetIndex;

    private List<string> pendingNames;

    private Dictionary<string, DefaultSettings> defaults;

    internal Dictionary<string, Stream> Streams;

    public ResourceProvider()
    {
        defaults = new Dictionary<string, DefaultSettings>();
        pendingNames = new List<string>();
        // Runs after both collections exist, so if the loader reaches them through this provider,
        // they are already non-null.
        resolver = new ProviderResourceResolver(this);
    }
}
