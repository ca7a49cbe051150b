/*
 * Collects form field controls from a LoadedForm and keeps name-to-index and object-number
 * lookups. The visited set is keyed by object identity, so a walk over shared NodeValue objects
 * tells one instance from another even when they compare equal.
 */
using System;
using System.Collections.Generic;

internal sealed partial class LoadedFormFieldCollection : NamedItem {
    /// <summary>
    /// Ordinal comparison makes names that differ only in case or culture separate keys.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, int> indexByName = new System.Collections.Generic.Dictionary<string, int>(System.StringComparer.Ordinal);

    internal System.Collections.Generic.List<string> KeyList = new System.Collections.Generic.List<string>();

    private System.Collections.Generic.List<string> fieldNames;
    private System.Collections.Generic.List<string> kidNames;
    private System.Collections.Generic.List<string> calculationOrder;
    private System.Collections.Generic.List<string> exportNames;

    private LoadedForm formContext;

    private ValueList fieldArray;

    internal bool IsEnabled = true;
    private bool needAppearances;
    internal bool IsNamed;
    private System.Collections.Generic.List<PropertyBag> dictionaries;
    internal System.Collections.Generic.List<PdfFormFieldBase> Items;

    private int fieldCount;

    private bool isLoaded;

    /// <summary>
    /// One list shared by every instance.
    /// </summary>
    private static readonly System.Collections.Generic.List<NodeValue> emptyValues = new System.Collections.Generic.List<NodeValue>();

    internal System.Collections.Generic.Dictionary<long, NodeValue> ObjectsByNumber;
    internal System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<NodeValue>> ObjectsByName;

    private readonly System.Collections.Generic.HashSet<NodeValue> visited = new System.Collections.Generic.HashSet<NodeValue>(ReferenceComparer.Instance);

    /// <summary>
    /// Compares by reference, and GetHashCode uses the runtime identity hash while ignoring any
    /// override, so hashing and equality agree.
    /// </summary>
    private sealed class ReferenceComparer : System.Collections.Generic.IEqualityComparer<NodeValue> {
        internal static readonly ReferenceComparer Instance = new ReferenceComparer();

        public bool Equals(NodeValue left, NodeValue right) {
            NodeValue first = left;
            NodeValue second = right;

            return first == second;
        }

        public int GetHashCode(NodeValue value) {
            NodeValue item = value;
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(item);
        }
    }

    /// <summary>
    /// A null context throws ArgumentException before anything is read.
    /// </summary>
    public LoadedFormFieldCollection(LoadedForm context) {
        if (context == null) {
            throw new System.ArgumentException(StringLookup.Get(-1029577606));
        }
        formContext = context;

        // total is taken once, so fields added during the loop are not visited; indexes where
        // GetItem returns null are skipped rather than added.
        for (int index = 0, total = formContext.GetFields().Count(); index < total; index++) {
            PdfFormFieldBase item = GetItem(index);
            if (item != null) {
                AddItem(item);
            }
        }
    }

    /// <summary>
    /// Leaves formContext null and adds no items.
    /// </summary>
    public LoadedFormFieldCollection() { }

    /// <summary>
    /// The control of the form's field at the index, chosen by the field type (/FT, which a kid
    /// may inherit): a text field, a combo box or list box (by the Combo flag), a signature field
    /// or a check box (a button with neither the Radio nor the PushButton flag); null for a field
    /// that is not a dictionary or of another type.
    /// </summary>
    private PdfFormFieldBase GetItem(int index) {
        PdfReader reader = formContext.GetReader();
        PropertyBag field = reader.ResolveObject(formContext.GetFields()[index]) as PropertyBag;
        if (field == null) {
            return null;
        }
        NormalizedString type = PdfReader.Resolve(field.GetInherited(reader, "FT", "Parent")) as NormalizedString;
        switch (type == null ? null : type.GetName()) {
            case "Tx":
                return new TextBoxControl(field, reader);
            case "Ch":
                NumericValue flags = PdfReader.Resolve(field.GetInherited(reader, "Ff", "Parent")) as NumericValue;
                if (flags != null && (flags.ToInt32() & (int)FieldFlags.Combo) != 0) {
                    return new LoadedComboBoxField(field, reader);
                }
                return new ChoiceWidget(field, reader);
            case "Sig":
                return new LoadedSignatureField(field, reader);
            case "Btn":
                NumericValue buttonFlags = PdfReader.Resolve(field.GetInherited(reader, "Ff", "Parent")) as NumericValue;
                if (buttonFlags == null || (buttonFlags.ToInt32() & (int)(FieldFlags.Radio | FieldFlags.PushButton)) == 0) {
                    return new CheckListItem(field, reader);
                }
                return null;
            default:
                return null;
        }
    }

    /// <summary>
    /// Lists a control and makes this collection's form its form.
    /// </summary>
    private void AddItem(PdfFormFieldBase item) {
        item.Form = formContext;
        GetItems().Add(item);
        if (Items == null) {
            Items = new System.Collections.Generic.List<PdfFormFieldBase>();
        }
        Items.Add(item);
    }

    /// <summary>
    /// Adds a new field to the form: lists it and appends it to the /Fields array of the form's
    /// dictionary, which gets one when it has none.
    /// </summary>
    internal void Add(PdfFormFieldBase field) {
        AddItem(field);
        ValueList fields = PdfReader.Resolve(formContext.GetDictionary().Get("Fields")) as ValueList;
        if (fields == null) {
            fields = formContext.GetFields();
            formContext.GetDictionary().Set("Fields", fields);
        }
        fields.Add(new ItemWrapper(field));
    }
}
