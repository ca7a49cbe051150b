/*
 * List-box field built from an existing field dictionary. It turns each entry of the options list
 * into an item object tagged with its position. It also exposes the complex-script and
 * multiple-selection switches, both kept in inherited state.
 */
using System.Runtime.CompilerServices;

/// <summary>
/// Represents the list box form field.
/// </summary>
internal sealed class ChoiceWidget : ListBoxControl
{
	private ListBoxWidgetCollection items;

	/// <summary>
	/// Initializes a new instance of the ChoiceWidget class.
	/// </summary>
	/// <param name="dictionary">The dictionary of the field.</param>
	/// <param name="reader">The document we'll deal with.</param>
	internal ChoiceWidget(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
		ValueList options = GetKids();
		items = new ListBoxWidgetCollection();
		if (options != null)
		{
			for (int i = 0; i < options.Count(); i++)
			{
				// Each option is resolved through the reader; one that does not resolve to a
				// property bag still gets an item, with a null dictionary. A null options list
				// leaves Items empty.
				PropertyBag itemDictionary = reader.ResolveObject(options[i]) as PropertyBag;
				ListBoxWidgetItem item = new ListBoxWidgetItem(this, i, itemDictionary);
				items.Add(item);
			}
		}
	}

	/// <summary>
	/// Gets or sets whether the text of a variable text field is laid out using a complex script writing system.
	/// </summary>
	public bool ComplexScript
	{
		get
		{
			return GetComplexScript();
		}
		set
		{
			SetComplexScript(value);
			RaisePropertyChanged(StringLookup.sfz(-1029601313));
		}
	}

	/// <summary>
	/// Gets or sets whether more than one item is selectable at once.
	/// </summary>
	public bool MultiSelect
	{
		get
		{
			// Tests bit 2097152 (1 << 21) of the field flags; the setter sets or clears
			// FieldFlags.MultiSelect and leaves every other flag untouched.
			return (2097152 & (int)GetFlags()) != 0;
		}
		set
		{
			if (value)
			{
				SetFlags(FieldFlags.MultiSelect | GetFlags());
			}
			else
			{
				SetFlags(GetFlags() & ~FieldFlags.MultiSelect);
			}
			RaisePropertyChanged(StringLookup.sfz(-1029599723));
		}
	}

	/// <summary>
	/// Gets or sets the list of "on state values" to be exported.
	/// </summary>
	public ListBoxWidgetCollection Items
	{
		get
		{
			return items;
		}
		internal set
		{
			items = value;
		}
	}

	/// <summary>
	/// Whether the text is laid out with complex-script shaping.
	/// </summary>
	internal bool GetComplexScript()
	{
		return base.GetComplexScript();
	}

	internal void SetComplexScript(bool complexScript)
	{
		base.SetComplexScript(complexScript);
	}
}
