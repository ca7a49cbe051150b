/// <summary>
/// Item and document source that keeps a writer and optional name. All other fields keep their
/// defaults from either constructor, such as null settings, isLoaded false and index 0.
/// </summary>
internal sealed class EntityModel : Item, IDocumentSource
{
    private ObjectWriter writer;
    private ObjectReference2 reference;
    private RunContext context;
    private ExportSettings defaultSettings;
    private ExportSettings settings;
    private PolicyRule policy;
    private string name;
    private string title;
    private string path;
    private bool isLoaded;
    private int index;

    internal EntityModel(ObjectWriter writer, string name)
    {
        this.writer = writer;
        this.name = name;
    }

    internal EntityModel(ObjectWriter writer)
    {
        this.writer = writer;
    }

    /// <summary>The keys added to the model, in the order they came.</summary>
    private readonly System.Collections.Generic.List<NodeKey> keys = new System.Collections.Generic.List<NodeKey>();

    /// <summary>
    /// Adds a key to the model once.
    /// </summary>
    public void Add(NodeKey key)
    {
        if (!keys.Contains(key))
        {
            keys.Add(key);
        }
    }

    /// <summary>
    /// The writer the model was made with.
    /// </summary>
    internal ObjectWriter GetWriter()
    {
        return writer;
    }
}
