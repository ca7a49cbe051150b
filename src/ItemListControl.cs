/// <summary>
/// Holds a list of items with one current selection and copies each selection change into the store
/// that GetOwnDictionary() returns. The item collection is built the first time Items is read and is registered
/// in that store once. The selection setters write the chosen index as a one-element ValueList and
/// the chosen item's GetValue() text as EncodedText, then call RaisePropertyChanged. The selection starts at -1.
/// </summary>
internal abstract class ItemListControl : AnnotationWidget
{
	/// <summary>
	/// Gets the items of the control.
	/// </summary>
	public ListFieldOptionCollection Items
	{
		get
		{
			if (items == null)
			{
				items = new ListFieldOptionCollection(this);
				// This runs only once, because later reads of Items return the same instance.
				GetOwnDictionary().Set(StringLookup.sfz(-1029302694), items);
			}
			return items;
		}
	}

	/// <summary>
	/// Gets or sets the index of the currently selected item.
	/// </summary>
	public int SelectedIndex
	{
		get
		{
			return selectedIndex;
		}
		set
		{
			// Reading Items creates the collection if it does not exist yet. With three items,
			// only 0, 1 and 2 pass this check, and 3 throws.
			if (value < 0 || value >= Items.GetCount())
			{
				throw new System.IndexOutOfRangeException(StringLookup.sfz(-1029599737));
			}
			if (selectedIndex != value)
			{
				selectedIndex = value;
				ListFieldOption item = items[selectedIndex];
				GetOwnDictionary().Set(StringLookup.sfz(-1029439341), new ValueList(new int[] { selectedIndex }));
				GetOwnDictionary().Set(StringLookup.sfz(-1029429632), new EncodedText(item.GetValue()));
			}
			// This call runs even when the index is unchanged, although the two store writes above
			// are skipped in that case.
			RaisePropertyChanged(StringLookup.sfz(-1029599737));
		}
	}

	/// <summary>
	/// Gets or sets the value of the currently selected item.
	/// </summary>
	public string SelectedValue
	{
		get
		{
			return items[selectedIndex].GetValue();
		}
		set
		{
			if (value == null)
			{
				throw new System.NullReferenceException(StringLookup.sfz(-1029599685));
			}
			// This loop uses the items field directly, so Items must have been read before. The
			// first item whose GetDisplayText() equals the value wins. If no item matches, the setter returns
			// and selectedIndex keeps its old value.
			bool found = false;
			for (int i = 0; i < items.GetCount(); i++)
			{
				if (value == items[i].GetDisplayText())
				{
					selectedIndex = i;
					found = true;
					break;
				}
			}
			if (!found)
			{
				return;
			}
			ListFieldOption item = items[selectedIndex];
			if (item.GetValue() != value)
			{
				item.SetValue(value);
			}
			// Unlike SelectedIndex, these writes happen on every set that finds a match, whether
			// or not anything changed.
			GetOwnDictionary().Set(StringLookup.sfz(-1029439341), new ValueList(new int[] { selectedIndex }));
			GetOwnDictionary().Set(StringLookup.sfz(-1029429632), new EncodedText(item.GetValue()));
			RaisePropertyChanged(StringLookup.sfz(-1029599685));
		}
	}

	/// <summary>
	/// Gets the currently selected item.
	/// </summary>
	public ListFieldOption SelectedItem
	{
		get
		{
			return items[selectedIndex];
		}
	}

	private ListFieldOptionCollection items;

	/// <summary>
	/// The index of the currently selected item.
	/// </summary>
	private int selectedIndex = -1;

	/// <summary>
	/// The list of indexes currently selected.
	/// </summary>
	private int[] selectedIndices = new int[0];

	public ItemListControl(DocumentRenderer renderer, string name) : base(renderer, name) {}

	internal ItemListControl() : base() {}
}
