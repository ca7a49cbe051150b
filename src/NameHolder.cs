/// <summary>
/// Stores a name given at construction and a count starting at zero.
/// </summary>
internal sealed class NameHolder
{
    private int count;

    private string name;

    internal NameHolder(string name)
    {
        this.name = name;
    }
}
