/// <summary>
/// Text renderer with two fixed tables of ten looked-up strings each, two single names, a size that
/// starts at 8 and a count that starts at 4.
/// </summary>
internal sealed class NameTables : TextRendererBase
{
    /// <summary>
    /// Both tables are filled for each instance from the lookup, in the order shown.
    /// </summary>
    private string[] firstNames = new string[]
    {
        StringLookup.sfz(-1029236618),
        StringLookup.sfz(-1029236636),
        StringLookup.sfz(-1029240942),
        StringLookup.sfz(-1029240960),
        StringLookup.sfz(-1029240946),
        StringLookup.sfz(-1029240900),
        StringLookup.sfz(-1029240918),
        StringLookup.sfz(-1029240872),
        StringLookup.sfz(-1029240890),
        StringLookup.sfz(-1029240844)
    };

    private string[] secondNames = new string[]
    {
        StringLookup.sfz(-1029240978),
        StringLookup.sfz(-1029241188),
        StringLookup.sfz(-1029241206),
        StringLookup.sfz(-1029241160),
        StringLookup.sfz(-1029241178),
        StringLookup.sfz(-1029241132),
        StringLookup.sfz(-1029241150),
        StringLookup.sfz(-1029241104),
        StringLookup.sfz(-1029241090),
        StringLookup.sfz(-1029241108)
    };

    private string firstName;

    private string secondName;

    private float size = 8f;

    private int count = 4;

    public NameTables()
    {
    }

    /// <summary>
    /// The field initializers and the parameterless constructor run before the text is passed to
    /// SetText.
    /// </summary>
    public NameTables(string text) : this()
    {
        SetText(text);
    }
}
