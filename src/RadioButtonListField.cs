/*
 * Implements a radio-button group field. The constructor adds the Radio flag and a DV entry, and
 * the selection is kept in selectedIndex and mirrored into the field's V and AS entries. Items is
 * created on first access and registered as the Opt entry at that moment. When
 * AllowUnisonSelection is off and any two items share a value, V and AS hold the selected index as
 * text rather than the value, so equal values can still be told apart. Each setter ends by calling
 * RaisePropertyChanged with the property name.
 */
using System;
using System.Collections.Generic;
internal sealed class RadioButtonListField : PdfFormFieldBase
{
    private NotifyingModel items;
    /// <summary>
    /// -1 means nothing is selected; only the constructor and the two selection setters change it.
    /// </summary>
    private int selectedIndex;

    private bool allowUnisonSelection = false;

    /// <summary>
    /// Becomes true on the first assignment to AllowUnisonSelection, even when the value assigned
    /// is false.
    /// </summary>
    internal bool UnisonSelectionSet = false;

    public RadioButtonListField(DocumentRenderer renderer, string name) : base(renderer, name)
    {
        // No selection at first, so SelectedItem returns null until one is made.
        selectedIndex = -1;
        // ORs Radio into the current field flags, so any flags already set are kept.
        this.SetFlags(this.GetFlags() | FieldFlags.Radio);
        this.GetOwnDictionary().Set("DV", new NormalizedString("RadioButton"));
    }

    public int SelectedIndex
    {
        get
        {
            return selectedIndex;
        }
        set
        {
            // Only 0 to Items count − 1 is accepted; reading Items here creates the list if
            // needed, so an empty group rejects every index.
            if (value < 0 || value >= this.Items.GetCount())
            {
                throw new System.NullReferenceException("SelectedIndex");
            }
            // Assigning the current index again does nothing at all, not even the RaisePropertyChanged call.
            if (selectedIndex != value)
            {
                selectedIndex = value;
                RadioButtonItem selected = items[selectedIndex];
                if (!AllowUnisonSelection)
                {

                    // One pass fills seenValues with first occurrences and duplicateValues with
                    // values that occur again. Example: values A, B, A give duplicateValues = [A].
                    List<string> allValues = new List<string>();
                    List<string> seenValues = new List<string>();
                    List<string> duplicateValues = new List<string>();
                    for (int index = 0; index < this.Items.GetCount(); index++)
                    {
                        RadioButtonItem entry = items[index];
                        allValues.Add(entry.Value);
                        if (seenValues.Contains(entry.Value))
                        {
                            if (!duplicateValues.Contains(entry.Value))
                            {
                                duplicateValues.Add(entry.Value);
                            }
                        }
                        else
                        {
                            seenValues.Add(entry.Value);
                        }
                    }
                    string selectedValue = selected.Value;
                    // allValues always contains the selected value, so the index form is chosen
                    // whenever the group has any duplicate, even if the selected value is unique.
                    // Example: A, B, A with B selected stores "1".
                    if (allValues.Contains(selectedValue) && duplicateValues.Count > 0)
                    {
                        this.GetOwnDictionary().SetNameOrString("V", selectedIndex.ToString(), true);
                        this.GetOwnDictionary().SetNameOrString("AS", selectedIndex.ToString(), true);
                    }
                    else
                    {
                        this.GetOwnDictionary().SetNameOrString("V", selected.Value, true);
                        this.GetOwnDictionary().SetNameOrString("AS", selected.Value, true);
                    }
                }
                else
                {
                    // With unison selection on, the value itself is stored even when other items
                    // share it.
                    this.GetOwnDictionary().SetName("V", selected.Value);
                    this.GetOwnDictionary().SetName("AS", selected.Value);
                }
                this.RaisePropertyChanged("SelectedIndex");
            }
        }
    }

    public string SelectedValue
    {
        get
        {
            // Indexes items directly with selectedIndex, so it needs a selection and an Items list
            // that has already been created.
            return items[selectedIndex].Value;
        }
        set
        {
            // Null is rejected; a value that matches no item leaves the selection as it was.
            if (value == null)
            {
                throw new System.NullReferenceException("SelectedValue");
            }
            {
                RadioButtonItem selected;
                int index = 0;
                // The loop does not stop at the first match, so with duplicate values the last
                // match wins. Example: A, B, A set to A selects index 2.
                for (; index < this.Items.GetCount(); index++)
                {
                    selected = items[index];
                    if (selected.Value == value)
                    {
                        selectedIndex = index;
                        if (!AllowUnisonSelection)
                        {
                            List<string> duplicateValues, seenValues;
                            List<string> allValues = new List<string>();
                            seenValues = new List<string>();
                            duplicateValues = new List<string>();
                            foreach (RadioButtonItem entry in items)
                            {
                                allValues.Add(entry.Value);
                                if (seenValues.Contains(entry.Value))
                                {
                                    if (!duplicateValues.Contains(entry.Value))
                                    {
                                        duplicateValues.Add(entry.Value);
                                    }
                                }
                                else
                                {
                                    seenValues.Add(entry.Value);
                                }
                            }
                            // Same rule as in SelectedIndex, except that the index form is written
                            // with SetName instead of SetNameOrString.
                            if (allValues.Contains(selected.Value) && duplicateValues.Count > 0)
                            {
                                this.GetOwnDictionary().SetName("V", selectedIndex.ToString());
                                this.GetOwnDictionary().SetName("AS", selectedIndex.ToString());
                            }
                            else
                            {
                                this.GetOwnDictionary().SetNameOrString("V", selected.Value, true);
                                this.GetOwnDictionary().SetNameOrString("AS", selected.Value, true);
                            }
                        }
                        else
                        {
                            this.GetOwnDictionary().SetNameOrString("V", selected.Value, true);
                            this.GetOwnDictionary().SetNameOrString("AS", selected.Value, true);
                        }
                    }
                }
            }
            // Called whether or not any item matched.
            this.RaisePropertyChanged("SelectedValue");
        }
    }

    public RadioButtonItem SelectedItem
    {
        get
        {
            RadioButtonItem selected = null;
            // Returns null while nothing is selected.
            if (selectedIndex != -1)
            {
                selected = items[selectedIndex];
            }
            return selected;
        }
    }

    public NotifyingModel Items
    {
        get
        {
            // Created and registered under Opt at the same moment, so the Opt entry exists only
            // after Items has been read once.
            if (items == null)
            {
                items = new NotifyingModel(this);
                this.GetOwnDictionary().Set("Opt", items);
            }
            return items;
        }
    }

    public bool AllowUnisonSelection
    {
        get
        {
            return allowUnisonSelection;
        }
        set
        {
            // Marked as set on every assignment, even when the value does not change.
            UnisonSelectionSet = true;
            this.allowUnisonSelection = value;
            // Turning unison on ORs in the RichText flag; turning it off again leaves that flag in
            // place.
            if (value)
            {
                this.SetFlags(this.GetFlags() | FieldFlags.RichText);
            }
            this.RaisePropertyChanged("AllowUnisonSelection");
        }
    }
}
