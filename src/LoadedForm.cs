/*
 * Holds the form state of a document read through a PdfReader: field dictionaries, controls and
 * their names, field values, and flags for appearances, signatures and flattening. The reader
 * constructor copies a fields entry from the catalog's form dictionary into this object's
 * dictionary. It then attaches OnItemActivated to the document root and loads the form from the
 * root when the root has the expected key. The dictionary constructor runs all of that first and
 * then loads from the given dictionary as well.
 */
using System.Collections.Generic;

internal sealed partial class LoadedForm : Session
{
    private LoadedFormFieldCollection _objects;
    private FieldArrangement _arrangement;
    private PdfReader _reader;
    private bool _isLoaded;
    private bool _isModified;
    private bool _hasSignatures;
    internal bool NeedAppearances;
    private object _xmlContext;
    internal Dictionary<string, List<PropertyBag>> FieldsByName;
    private bool _isFlattened;
    private bool _isReadOnly;
    private Dictionary<string, PropertyBag> _fieldMap;
    private Dictionary<string, List<string>> _parentNames;
    private Dictionary<string, List<string>> _childNames;
    private bool _hasCalculationOrder;
    private bool _hasXfa;
    private List<string> _calculationOrder;
    internal bool IsImported;
    private bool _isInitialized;

    /// <summary>
    /// ControlsByName maps a name to a list of controls, so one name can hold several; both
    /// collections start empty.
    /// </summary>
    internal List<PdfFormFieldBase> Controls = new List<PdfFormFieldBase>();
    private Registry _registry = new Registry();
    private object _groups = new object();
    private List<PropertyBag> _fieldDictionaries = new List<PropertyBag>();
    private string _defaultAppearance = string.Empty;
    private Dictionary<string, string> _fieldValues = new Dictionary<string, string>();
    private Dictionary<string, string> _exportValues = new Dictionary<string, string>();
    internal List<string> FieldNames = new List<string>();
    private string _defaultFontName = StringLookup.Get(-1029608710);
    internal bool SetDefaultAppearance = true;
    private string _fieldPrefix = string.Empty;
    private string _fieldSuffix = string.Empty;
    internal Dictionary<string, List<PdfFormFieldBase>> ControlsByName = new Dictionary<string, List<PdfFormFieldBase>>();
    internal bool AutoNaming = true;

    internal LoadedForm(PropertyBag dictionary, PdfReader reader)
        : this(reader)
    {
        // Runs after the reader constructor, which may already have called LoadForm on the
        // document root.
        LoadForm(dictionary, reader);
    }

    internal LoadedForm(PdfReader reader)
    {
        _reader = reader;
        // reader must not be null, since it is used before any check.
        if (reader.GetCatalog() != null)
        {
            if (reader.GetCatalog().ContainsKey(StringLookup.Get(-1029363600)))
            {
                PropertyBag formDictionary = PdfReader.Resolve(reader.GetCatalog().Get(StringLookup.Get(-1029363600))) as PropertyBag;
                if (formDictionary != null && formDictionary.ContainsKey(StringLookup.Get(-1029316487)))
                {
                    GetDictionary().Set(StringLookup.Get(-1029316487), GetFields());
                }
            }
        }
        GetReader().GetDocument().GetRoot().AddHandler(new ItemActivatedHandler(OnItemActivated));
        // Clears the root's modified flag after the handler is attached and before any form
        // loading.
        GetReader().GetDocument().GetRoot().ClearModified();
        if (reader.GetDocument().GetRoot().ContainsKey(StringLookup.Get(-1029363629)))
        {
            LoadForm(reader.GetDocument().GetRoot());
        }
    }

    internal PdfReader GetReader()
    {
        return _reader;
    }

    /// <summary>
    /// The AcroForm dictionary this form writes.
    /// </summary>
    internal PropertyBag GetDictionary()
    {
        return GetAcroForm();
    }

    /// <summary>
    /// The /Fields array of the document's AcroForm dictionary; an empty array when there is none.
    /// </summary>
    internal ValueList GetFields()
    {
        PropertyBag catalog = _reader.GetCatalog();
        PropertyBag form = catalog == null ? null : PdfReader.Resolve(catalog.Get("AcroForm")) as PropertyBag;
        ValueList fields = form == null ? null : PdfReader.Resolve(form.Get("Fields")) as ValueList;
        return fields ?? new ValueList();
    }

    /// <summary>
    /// The fields of the document read so far, made on first use.
    /// </summary>
    internal LoadedFormFieldCollection GetLoadedFields()
    {
        if (_objects == null)
        {
            _objects = new LoadedFormFieldCollection(this);
        }
        return _objects;
    }

    /// <summary>
    /// A change reported by the document root marks the form modified.
    /// </summary>
    private void OnItemActivated(object sender, ReportEventArgs e)
    {
        _isModified = true;
    }

    /// <summary>
    /// Loads the form of a catalog (its /AcroForm entry).
    /// </summary>
    private void LoadForm(PropertyBag root)
    {
        LoadForm(PdfReader.Resolve(root.Get("AcroForm")) as PropertyBag, _reader);
    }

    /// <summary>
    /// Reads an AcroForm dictionary: the signature, appearance, default appearance, XFA and
    /// calculation-order entries, and every terminal field under /Fields with its fully qualified
    /// name (the /T names of its ancestors joined by dots).
    /// </summary>
    private void LoadForm(PropertyBag form, PdfReader reader)
    {
        if (form == null)
            return;
        NumericValue sigFlags = PdfReader.Resolve(form.Get("SigFlags")) as NumericValue;
        _hasSignatures = sigFlags != null && (sigFlags.ToInt32() & 1) != 0;
        BlobValue needAppearances = PdfReader.Resolve(form.Get("NeedAppearances")) as BlobValue;
        NeedAppearances = needAppearances != null && needAppearances.GetValue();
        EncodedText defaultAppearance = PdfReader.Resolve(form.Get("DA")) as EncodedText;
        if (defaultAppearance != null)
            _defaultAppearance = defaultAppearance.Decode();
        _hasXfa = form.ContainsKey("XFA");
        _hasCalculationOrder = PdfReader.Resolve(form.Get("CO")) is ValueList;
        if (FieldsByName == null)
            FieldsByName = new Dictionary<string, List<PropertyBag>>();
        ValueList fields = PdfReader.Resolve(form.Get("Fields")) as ValueList;
        if (fields != null)
        {
            foreach (NodeValue field in fields)
                AddField(reader.ResolveObject(field) as PropertyBag, string.Empty);
        }
        _isLoaded = true;
    }

    /// <summary>
    /// Registers a terminal field, or walks the kids of a field whose kids are fields (kids
    /// without /T are its widgets). A dictionary met twice is skipped.
    /// </summary>
    private void AddField(PropertyBag field, string parentName)
    {
        if (field == null || _fieldDictionaries.Contains(field))
            return;
        EncodedText partialName = PdfReader.Resolve(field.Get("T")) as EncodedText;
        string name = partialName == null ? parentName
            : parentName.Length == 0 ? partialName.Decode() : parentName + "." + partialName.Decode();
        bool hasFieldKids = false;
        ValueList kids = PdfReader.Resolve(field.Get("Kids")) as ValueList;
        if (kids != null)
        {
            foreach (NodeValue kid in kids)
            {
                PropertyBag kidField = _reader.ResolveObject(kid) as PropertyBag;
                if (kidField != null && kidField.ContainsKey("T"))
                {
                    hasFieldKids = true;
                    AddField(kidField, name);
                }
            }
        }
        if (hasFieldKids)
            return;
        _fieldDictionaries.Add(field);
        FieldNames.Add(name);
        List<PropertyBag> sameName;
        if (!FieldsByName.TryGetValue(name, out sameName))
        {
            sameName = new List<PropertyBag>();
            FieldsByName[name] = sameName;
        }
        sameName.Add(field);
    }

    /// <summary>
    /// Position of an element inside a value list.
    /// </summary>
    private sealed class ElementPosition
    {
        private int _index;
        private ValueList _list;

        /// <summary>
        /// Pairs a value list with an index into it; neither is checked here.
        /// </summary>
        internal ElementPosition(ValueList list, int index)
        {
            _list = list;
            _index = index;
        }
    }

    /// <summary>
    /// Whether a text field whose value is set keeps the values of its kids in step with it when
    /// the field is written.
    /// </summary>
    internal bool AccumulateKidsValues;

    /// <summary>
    /// The fields of the form's XFA part by name (filled by whoever reads the XFA).
    /// </summary>
    internal Dictionary<string, NodeSettingsBase> XfaFields = new Dictionary<string, NodeSettingsBase>();

    /// <summary>
    /// Whether the form carries an XFA part, whose fields compute their values from scripts.
    /// </summary>
    internal bool IsAdvancedCalculations()
    {
        return _hasXfa;
    }

    /// <summary>
    /// Whether the form names calculated fields (/CO).
    /// </summary>
    internal bool IsCustomCalculations()
    {
        return _hasCalculationOrder;
    }

    /// <summary>
    /// The XFA field of the name; null when there is none.
    /// </summary>
    internal NodeSettingsBase GetField(string name)
    {
        NodeSettingsBase field;
        return XfaFields.TryGetValue(name, out field) ? field : null;
    }

    /// <summary>
    /// Whether the form is flattened (its fields drawn into the pages).
    /// </summary>
    internal bool IsFlattened()
    {
        return _isFlattened;
    }
}
