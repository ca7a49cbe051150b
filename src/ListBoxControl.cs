using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal partial class ListBoxControl : WidgetElement
{
	/// <summary>
	/// A choice field read from a document.
	/// </summary>
	internal ListBoxControl(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
	}

	/// <summary>
	/// The export values of the options (/Opt, inherited): a plain string entry is its own export
	/// value, an [export display] pair gives its first item.
	/// </summary>
	private List<string> GetOptionValues()
	{
		List<string> values = new List<string>();
		ValueList options = PdfReader.Resolve(GetDictionary().GetInherited(GetReader(), "Opt", "Parent")) as ValueList;
		if (options == null)
			return values;
		foreach (NodeValue option in options)
		{
			ValueList pair = PdfReader.Resolve(option) as ValueList;
			values.Add(OptionText(pair != null && pair.Count() > 0 ? pair[0] : option));
		}
		return values;
	}

	/// <summary>
	/// The selected values (/V, inherited): one text or an array of texts.
	/// </summary>
	internal string[] ReadSelectedValues()
	{
		NodeValue value = PdfReader.Resolve(GetDictionary().GetInherited(GetReader(), "V", "Parent"));
		List<string> selected = new List<string>();
		ValueList list = value as ValueList;
		if (list != null)
		{
			foreach (NodeValue item in list)
			{
				EncodedText text = PdfReader.Resolve(item) as EncodedText;
				if (text != null)
					selected.Add(text.Decode());
			}
		}
		else if (value is EncodedText)
		{
			selected.Add(((EncodedText)value).Decode());
		}
		return selected.ToArray();
	}

	/// <summary>
	/// The selected option indices: /I when present, else the options whose export value is
	/// selected in /V.
	/// </summary>
	internal int[] ReadSelectedIndices()
	{
		ValueList indices = PdfReader.Resolve(GetDictionary().Get("I")) as ValueList;
		List<int> selected = new List<int>();
		if (indices != null)
		{
			foreach (NodeValue item in indices)
			{
				NumericValue index = PdfReader.Resolve(item) as NumericValue;
				if (index != null)
					selected.Add(index.ToInt32());
			}
			return selected.ToArray();
		}
		List<string> options = GetOptionValues();
		foreach (string value in ReadSelectedValues())
		{
			int index = options.IndexOf(value);
			if (index >= 0)
				selected.Add(index);
		}
		return selected.ToArray();
	}

	/// <summary>
	/// Selects the options at the indices: /I gets the sorted indices and /V their export values
	/// (one text, or an array for several).
	/// </summary>
	internal void SelectIndices(int[] indices)
	{
		List<string> options = GetOptionValues();
		List<int> sorted = new List<int>(indices);
		sorted.Sort();
		ValueList values = new ValueList();
		foreach (int index in sorted)
		{
			if (index >= 0 && index < options.Count)
				values.Add(new EncodedText(options[index]));
		}
		GetDictionary().Set("I", new ValueList(sorted.ToArray()));
		if (values.Count() == 1)
			GetDictionary().Set("V", values[0]);
		else
			GetDictionary().Set("V", values);
	}

	/// <summary>
	/// Selects the options with the given export values; values that match no option are skipped.
	/// </summary>
	internal void SelectValues(string[] values)
	{
		List<string> options = GetOptionValues();
		List<int> indices = new List<int>();
		foreach (string value in values)
		{
			int index = options.IndexOf(value);
			if (index >= 0)
				indices.Add(index);
		}
		SelectIndices(indices.ToArray());
	}

	/// <summary>
	/// The options (/Opt, inherited) as items of the text shown and the export value: an [export
	/// display] pair gives both, a plain string entry is both.
	/// </summary>
	internal BlockWrapper GetOptionItems()
	{
		BlockWrapper values = new BlockWrapper(this);
		ValueList options = PdfReader.Resolve(GetDictionary().GetInherited(GetReader(), "Opt", "Parent")) as ValueList;
		if (options == null)
			return values;
		foreach (NodeValue option in options)
		{
			ValueList pair = PdfReader.Resolve(option) as ValueList;
			string export = OptionText(pair != null && pair.Count() > 0 ? pair[0] : option);
			string display = pair != null && pair.Count() > 1 ? OptionText(pair[1]) : export;
			values.Add(new NamedReference(display, export, this, GetReader()));
		}
		return values;
	}

	private static string OptionText(NodeValue value)
	{
		EncodedText text = PdfReader.Resolve(value) as EncodedText;
		return text != null ? text.Decode() : string.Empty;
	}

	#region Properties

	public BlockWrapper Values
	{
		get
		{
			return GetOptionItems();
		}
	}

	public int[] SelectedIndex
	{
		get
		{
			return ReadSelectedIndices();
		}
		// The index and value setters (SelectIndices, SelectValues) report with the same RaisePropertyChanged
		// key.
		set
		{
			SelectIndices(value);
			RaisePropertyChanged(StringLookup.sfz(-1029599737));
		}
	}

	public string[] SelectedValue
	{
		get
		{
			return ReadSelectedValues();
		}
		set
		{
			SelectValues(value);
			RaisePropertyChanged(StringLookup.sfz(-1029599737));
		}
	}

	public BlockWrapper SelectedItem
	{
		// Builds a new wrapper on every read from the current SelectedIndex, skipping negative
		// indices and any index at or past the value count. For example, with three values and the
		// selection {-1, 1, 5}, only the item at index 1 is added.
		get
		{
			var selection = new BlockWrapper(this);
			foreach (int index in this.SelectedIndex)
			{
				if (index > -1
					&& this.Values.GetCount() > 0
					&& this.Values.GetCount() > index)
				{
					NamedReference item = this.Values[index];
					selection.Add(item);
				}
			}
			return selection;
		}
	}

	public ColorValue BackColor
	{
		get
		{
			return GetBackgroundColor();
		}
		// Stores the color through SetBackgroundColor. Unless the form's check returns true, it marks this
		// element and its base with SetStyleDirty and SetDirtyFlag. The RaisePropertyChanged report always follows.
		set
		{
			var color = value;
			this.SetBackgroundColor(color);
			if (!base.Form.GetNeedAppearances())
			{
				this.SetStyleDirty(true);
				base.SetDirtyFlag(true);
			}
			RaisePropertyChanged(StringLookup.sfz(-1029600955));
		}
	}

	public ColorValue ForeColor
	{
		get
		{
			var color = this.GetTextColor();
			return color;
		}
		// Same steps as the BackColor setter, but no RaisePropertyChanged report follows.
		set
		{
			var color = value;
			this.SetTextColor(color);
			if (!base.Form.GetNeedAppearances())
			{
				this.SetStyleDirty(true);
				base.SetDirtyFlag(true);
			}
		}
	}

	#endregion

}
