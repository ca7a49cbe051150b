internal sealed partial class PackedVersion
{
    private uint _major;
    private uint _minor;
    private uint _build;
    private uint _revision;

    /// <summary>
    /// Formats only GetPacked's value through a new NameHashTable, not the four parts.
    /// </summary>
    public override string ToString()
    {
        NameHashTable table = new NameHashTable();
        return table.Format(GetPacked());
    }
}
