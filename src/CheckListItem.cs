/// <summary>
/// A checkbox form item whose checked state lives in its default item when items exist, and
/// otherwise in the control itself; its color and style setters also call vgn and vgo unless the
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
			if (Items.acri() > 0)
			{
				result = Items[DefaultIndex].xwq();
			}
			else
			{
				result = this.abec();
			}
			return result;
		}
		set
		{
			// When bit 0 of this flag value is set, the change is skipped, but ooi still runs.
			if ((1 & (int)this.__n37c1a20fa34283d497883a95()) == 0)
			{
				if (Items.acri() > 0)
				{
					Items[DefaultIndex].xwq(value);
				}
				else
				{
					this.abec(value);
				}
				((PdfFormFieldBase)this).Form.lvv(true);
				// On read-only forms where acbu() is true, the new state is also copied to the
				// matching field, looked up by the trimmed Name.
				if (Form.IsReadOnly && ((LoadedForm)Form).acbu())
				{
					string name = Name.Replace(StringLookup.sfz(-1029362619), string.Empty);
					XfaCheckButtonField @field = ((LoadedForm)Form).apda(name) as XfaCheckButtonField;
					if (@field != null)
					{
						@field.agdc(Checked);
					}
				}
			}
			ooi(StringLookup.sfz(-1029601301));
		}
	}

	public ColorValue BackColor
	{
		get
		{
			return aohl();
		}
		set
		{
			zde(value);
			if (!Form.__na269fd58a01c0c7e2e961967())
			{
				this.vgn(true);
				vgo(true);
			}
			ooi(StringLookup.sfz(-1029600955));
		}
	}

	public ColorValue ForeColor
	{
		get
		{
			return this.zdd();
		}
		set
		{
			this.zdd(value);
			if (!Form.__na269fd58a01c0c7e2e961967())
			{
				this.vgn(true);
				vgo(true);
			}
			ooi(StringLookup.sfz(-1029582703));
		}
	}

	public MarkerShape Style
	{
		get
		{
			return aohc();
		}
		set
		{
			if (aohc() != value)
			{
				vgo(true);
			}
			this.zdd(value);
			if (!Form.__na269fd58a01c0c7e2e961967())
			{
				this.vgn(true);
			}
			ooi(StringLookup.sfz(-1029601525));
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
