/*
 * Wraps a list form field that can also take typed text. The constructor turns each entry of the
 * field's options into a ListItem with its index. Flags, alignment and selection are read and
 * written through the base class, and every setter ends with MarkModified.
 */
using System;

/// <summary>
/// List form field with editable text and selectable items.
/// </summary>
internal sealed class LoadedComboBoxField : ListBoxControl
{
    private ListItemCollection _items;

    internal LoadedComboBoxField(PropertyBag dictionary, PdfReader reader)
        : base(dictionary, reader)
    {
        ValueList options = GetOptions();
        _items = new ListItemCollection();
        // With no options, Items is an empty collection rather than null.
        if (options != null)
        {
            for (int i = 0; i < options.Count(); i++)
            {
                // An option that does not resolve to a dictionary still gets a ListItem, with a
                // null dictionary.
                PropertyBag itemDictionary = reader.ResolveObject(options[i]) as PropertyBag;
                ListItem item = new ListItem(this, i, itemDictionary);
                _items.Add(item);
            }
        }
    }

    public bool ComplexScript
    {
        get
        {
            return GetComplexScript();
        }
        set
        {
            SetComplexScript(value);
            MarkModified(StringLookup.Get(-1029601313));
        }
    }

    public bool Editable
    {
        get
        {
            // Tests bit 262144 of the field flags; the setter sets or clears FieldFlags.Edit and
            // leaves the other bits alone.
            return (262144 & (int)this.GetFlags()) != 0;
        }
        set
        {
            if (value)
            {
                SetFlags(this.GetFlags() | FieldFlags.Edit);
            }
            else
            {
                SetFlags(this.GetFlags() & ~FieldFlags.Edit);
            }
            MarkModified(StringLookup.Get(-1029601622));
        }
    }

    public ListItemCollection Items
    {
        get
        {
            return _items;
        }
        internal set
        {
            _items = value;
        }
    }

    public TextAlignment TextAlignment
    {
        get
        {
            PropertyBag widget = this.GetWidgetDictionary(GetFieldDictionary(), GetReader());
            TextAlignment alignment = TextAlignment.Left;
            // A value stored directly on the widget wins; otherwise the two-key Get with the
            // reader is tried. Both fall back to Left when the value is missing or not numeric.
            if (widget != null && widget.ContainsKey(StringLookup.Get(-1029426333)))
            {
                NumericValue quadding = widget.Get(StringLookup.Get(-1029426333)) as NumericValue;
                if (quadding != null)
                {
                    // Enum.ToObject accepts any integer, so a stored 7 yields an enum value even
                    // if no named member has it.
                    alignment = (TextAlignment)Enum.ToObject(typeof(TextAlignment), quadding.GetIntValue());
                }
                return alignment;
            }
            if (widget != null)
            {
                NumericValue quadding = widget.Get(GetReader(), StringLookup.Get(-1029426333), StringLookup.Get(-1029362053)) as NumericValue;
                if (quadding != null)
                {
                    alignment = (TextAlignment)Enum.ToObject(typeof(TextAlignment), quadding.GetIntValue());
                }
            }
            return alignment;
        }
        // Stores the value on the field's kids when it has them, else on its widget. Either path
        // then sets the form's need-appearances flag before marking the field modified.
        set
        {
            // With kids, each kid that resolves to a dictionary gets the value and the field's own
            // widget is not touched.
            if (GetFieldDictionary().ContainsKey(StringLookup.Get(-1029351516)))
            {
                ValueList kids = GetReader().ResolveObject(GetFieldDictionary().Get(StringLookup.Get(-1029351516))) as ValueList;
                if (kids != null)
                {
                    for (int i = 0; i < kids.Count(); i++)
                    {
                        PropertyBag kid = PdfReader.Resolve(kids[i]) as PropertyBag;
                        if (kid != null)
                        {
                            kid.SetValue(StringLookup.Get(-1029426333), new NumericValue((int)value));
                        }
                    }
                }
            }
            else
            {
                PropertyBag widget = this.GetWidgetDictionary(GetFieldDictionary(), GetReader());
                if (widget != null)
                {
                    widget.SetValue(StringLookup.Get(-1029426333), new NumericValue((int)value));
                }
            }
            ((PdfFormFieldBase)this).Form.SetNeedAppearances(true);
            MarkModified(StringLookup.Get(-1029602444));
        }
    }

    public int SelectedIndex
    {
        get
        {
            // Returns only the first selected index; an empty result from GetSelectedIndices makes
            // this indexing throw.
            return GetSelectedIndices()[0];
        }
        set
        {
            // Replaces any multiple selection with this single index.
            SetSelectedIndices(new int[] { value });
            MarkModified(StringLookup.Get(-1029599737));
        }
    }

    public string SelectedValue
    {
        get
        {
            string[] values = GetSelectedValues();
            // Unlike SelectedIndex, an empty selection gives null here.
            if (values.Length != 0)
            {
                return values[0];
            }
            return null;
        }
        set
        {
            SetSelectedValues(new string[] { value });
            MarkModified(StringLookup.Get(-1029599685));
        }
    }

    private int[] GetSelectedIndices()
    {
        return ReadSelectedIndices();
    }

    private void SetSelectedIndices(int[] indices)
    {
        SelectIndices(indices);
    }

    private string[] GetSelectedValues()
    {
        return ReadSelectedValues();
    }

    private void SetSelectedValues(string[] values)
    {
        SelectValues(values);
    }

    /// <summary>
    /// Records a change of the field and reports the changed property.
    /// </summary>
    private void MarkModified(string propertyName)
    {
        MarkModified(true);
        RaisePropertyChanged(propertyName);
    }

    /// <summary>
    /// The field's widgets (its kids), which Items is built from.
    /// </summary>
    private ValueList GetOptions()
    {
        return GetKids();
    }
}
