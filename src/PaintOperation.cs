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
}
