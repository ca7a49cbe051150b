/// <summary>
/// Holds an owner, an ImageType array that starts empty and a modified flag; the constructor sets
/// none of them.
/// </summary>
internal sealed class ItemCollection
{
    private object owner;
    private ImageType[] imageTypes = new ImageType[0];

    private bool modified;

    public ItemCollection()
    {
    }
}
