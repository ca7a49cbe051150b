/*
 * Holds one named part's state: document, import context, tree nodes, string properties and
 * section image types, which start as an empty array. Its counter starts at 1.
 */
using System.Collections.Generic;

internal sealed class PartSettings
{
    private LoadedPdfDocument _document;
    private bool _isLoaded;
    private ImportContext _importContext;
    private List<IndirectObjectId> _nodes;
    private bool _isModified;
    private bool _isImported;
    internal ImageType[] Sections = new ImageType[0];
    private string _name = string.Empty;
    private Dictionary<string, string> _properties = new Dictionary<string, string>();
    private int _index = 1;
    private string _prefix = StringLookup.Get(-1029586545);

    internal PartSettings(string name)
    {
        _name = name;
    }
}
