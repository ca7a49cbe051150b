internal sealed partial class NamedPair
{
    private string name;
    private SearchOptions options;
    /// <summary>
    /// Both values are stored through their setters, and neither is checked for null here.
    /// </summary>
    public NamedPair(string pairName, SearchOptions searchOptions)
    {
        SetName(pairName);
        SetOptions(searchOptions);
    }

    internal void SetName(string value)
    {
        name = value;
    }

    internal void SetOptions(SearchOptions value)
    {
        options = value;
    }
}
