/// <summary>
/// Base for paint steps: subclasses implement Execute against a PaintContext, and the owner and id
/// are fixed at construction.
/// </summary>
internal abstract class PaintOperation {
    private readonly OwnerControl owner;
    private readonly long id;

    public abstract void Execute(PaintContext context);

    public PaintOperation(OwnerControl owner, long id) {
        this.owner = owner;
        this.id = id;
    }

    protected OwnerControl Owner => owner;

    /// <summary>The table's offset in the owner's bytes.</summary>
    protected long Offset => id;

    /// <summary>
    /// Reads the table: runs Execute with a reader placed at the table's offset.
    /// </summary>
    internal void Load() {
        Execute(new PaintContext(owner, (int)id));
    }
}
