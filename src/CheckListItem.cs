/// <summary>
/// A checkbox form item whose checked state lives in its default item when items exist, and
/// otherwise in the control itself; its color and style setters also call SetStyleDirty and SetDirtyFlag unless the
/// form's flag is true.
/// </summary>
internal sealed class CheckListItem : CheckBoxFieldBase
{
	/// <summary>
	/// A check box field read from a document; its items are its kids.
	/// </summary>
	internal CheckListItem(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
		Items = new CheckBoxItemCollection(this);
	}

	public bool Checked
	{
		get
		{
			bool result = false;
			if (Items.GetCount() > 0)
			{
				result = Items[DefaultIndex].IsChecked();
			}
			else
			{
				result = this.IsChecked();
			}
			return result;
		}
		set
		{
			// When bit 0 of this flag value is set, the change is skipped, but RaisePropertyChanged still runs.
			if ((1 & (int)this.GetFlags()) == 0)
			{
				if (Items.GetCount() > 0)
				{
					Items[DefaultIndex].SetChecked(value);
				}
				else
				{
					this.SetChecked(value);
				}
				((PdfFormFieldBase)this).Form.SetModified(true);
				// On read-only forms where IsAdvancedCalculations() is true, the new state is also copied to the
				// matching field, looked up by the trimmed Name.
				if (Form.IsReadOnly && ((LoadedForm)Form).IsAdvancedCalculations())
				{
					string name = Name.Replace(StringLookup.sfz(-1029362619), string.Empty);
					XfaCheckButtonField @field = ((LoadedForm)Form).GetField(name) as XfaCheckButtonField;
					if (@field != null)
					{
						@field.SetChecked(Checked);
					}
				}
			}
			RaisePropertyChanged(StringLookup.sfz(-1029601301));
		}
	}

	public ColorValue BackColor
	{
		get
		{
			return GetBackgroundColor();
		}
		set
		{
			SetBackgroundColor(value);
			if (!Form.GetNeedAppearances())
			{
				this.SetStyleDirty(true);
				SetDirtyFlag(true);
			}
			RaisePropertyChanged(StringLookup.sfz(-1029600955));
		}
	}

	public ColorValue ForeColor
	{
		get
		{
			return this.GetTextColor();
		}
		set
		{
			this.SetTextColor(value);
			if (!Form.GetNeedAppearances())
			{
				this.SetStyleDirty(true);
				SetDirtyFlag(true);
			}
			RaisePropertyChanged(StringLookup.sfz(-1029582703));
		}
	}

	public MarkerShape Style
	{
		get
		{
			return GetMarkerShape();
		}
		set
		{
			if (GetMarkerShape() != value)
			{
				SetDirtyFlag(true);
			}
			this.SetMarkerShape(value);
			if (!Form.GetNeedAppearances())
			{
				this.SetStyleDirty(true);
			}
			RaisePropertyChanged(StringLookup.sfz(-1029601525));
		}
	}

	public CheckBoxItemCollection Items
	{
		get
		{
			// Returns null when the base items are not a CheckBoxItemCollection.
			return base.Items as CheckBoxItemCollection;
		}
		internal set
		{
			base.Items = value;
		}
	}
}
