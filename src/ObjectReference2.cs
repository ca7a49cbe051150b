/// <summary>
/// Keeps two names and an owner, which may be an EntityModel, a DocumentSession or a
/// SessionContext. The owner is stored as object, so code reading it has to test its type first.
/// </summary>
internal sealed class ObjectReference2 : ReferenceBase
{
    private string name1;
    private string name2;
    private object owner;

    internal ObjectReference2(EntityModel owner)
    {
        this.owner = owner;
    }

    internal ObjectReference2(DocumentSession owner)
    {
        this.owner = owner;
    }

    internal ObjectReference2(SessionContext owner)
    {
        this.owner = owner;
    }
}
