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

    /// <summary>
    /// The four parts packed into one number, a byte each: major, minor, build, revision.
    /// </summary>
    internal uint GetPacked()
    {
        return (_major & 0xFF) << 24 | (_minor & 0xFF) << 16 | (_build & 0xFF) << 8 | (_revision & 0xFF);
    }
}
