/*
 * Holds the state of one session: status flags, event handlers, name-keyed lists of PdfFormFieldBase
 * bindings, and a map from PropertyBag to DocumentRenderer. The constructor links a new SessionBackLink back
 * to this session through SetSession and stores it in the PropertyBag under a fixed key. It registers an
 * ItemActivatedHandler only when columnSpec.GetSession() does not return a LoadedForm.
 */
using System;
using System.Collections.Generic;

internal partial class Session : ColumnSpecBase {
    private object cssRules;
    private bool isDirty;
    private DocumentChangeState changeState;
    private bool isLocked;
    private bool isClosing;
    private bool isOpening;
    private bool isInitialized;
    private bool isUpdating;
    internal bool IsVisible;
    private bool isSuspended;
    internal bool IsReadOnly;
    private SettingsStore2 settingsStore;
    private object opened;
    private System.EventHandler<SelectionEventArgs> selectionChanged;
    private object changed;
    internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<PdfFormFieldBase>> Bindings = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<PdfFormFieldBase>>();
    internal bool AutoSave = true;
    private SessionBackLink columnSpec = new SessionBackLink();
    private PropertyBag properties = new PropertyBag();
    private bool isEnabled = true;
    private bool trackChanges = true;
    private System.Collections.Generic.List<string> pendingNames = new System.Collections.Generic.List<string>();
    private System.Collections.Generic.List<string> removedNames = new System.Collections.Generic.List<string>();
    internal System.Collections.Generic.Dictionary<PropertyBag, DocumentRenderer> ItemMap = new System.Collections.Generic.Dictionary<PropertyBag, DocumentRenderer>();
    private bool allowEdit = true;
    private NamedItem fields;
    public Session() {
        columnSpec.SetSession(this);
        properties.Set(StringLookup.sfz(-1029351548), columnSpec);
        if (!(columnSpec.GetSession() is LoadedForm)) {
            properties.AddActivatedHandler(new ItemActivatedHandler(OnDictionaryChanged));
        }
        // Assigned last, so isInitialized becomes true only after the wiring above completes
        // without an exception.
        isInitialized = true;
    }

    /// <summary>
    /// The AcroForm dictionary.
    /// </summary>
    internal PropertyBag GetAcroForm() {
        return properties;
    }

    internal bool IsDirty() {
        return isDirty;
    }

    /// <summary>
    /// A change to the form dictionary marks the form changed.
    /// </summary>
    internal void OnDictionaryChanged(object sender, ReportEventArgs e) {
        isDirty = true;
    }

    /// <summary>
    /// Records the form's change state (how signatures restrict changes) and marks the form
    /// changed.
    /// </summary>
    internal void SetChangeState(DocumentChangeState state) {
        changeState = state;
        isDirty = true;
    }

    /// <summary>
    /// Marks the form changed (or saved).
    /// </summary>
    internal void SetModified(bool modified) {
        isDirty = modified;
    }

    /// <summary>
    /// Whether viewers are asked to build the fields' appearances themselves (/NeedAppearances).
    /// </summary>
    internal bool GetNeedAppearances() {
        BlobValue needAppearances = PdfReader.Resolve(properties.Get("NeedAppearances")) as BlobValue;
        return needAppearances != null && needAppearances.GetValue();
    }

    internal void SetNeedAppearances(bool needAppearances) {
        properties.Set("NeedAppearances", new BlobValue(needAppearances));
    }

    /// <summary>
    /// The form's own dictionary.
    /// </summary>
    internal PropertyBag GetDictionary() {
        return properties;
    }

    private FontRegistry fontRegistry;

    /// <summary>
    /// The fonts of the form's default resources, which its fields' appearance strings name.
    /// </summary>
    internal FontRegistry GetFontRegistry() {
        if (fontRegistry == null) {
            fontRegistry = new FontRegistry(properties);
        }
        return fontRegistry;
    }

    /// <summary>
    /// The form's fields, made on first use; their array becomes the form dictionary's /Fields.
    /// </summary>
    internal NamedItem GetFormFields() {
        if (fields == null) {
            fields = new NamedItem();
            fields.Form = this;
            properties.Set(StringLookup.Get(-1029316487), fields.GetValues());
        }
        return fields;
    }
}
