/*
 * Holds one column's settings: its name, width, kind, visibility and a flag. A column is built
 * either with defaults through Initialize or from a PropertyBag. When built from a bag, each known
 * key is read only if present and passed to an Apply overload chosen by the value's type. The bag
 * is kept, so the column keeps the values it was built from.
 */
using System;

internal sealed partial class ColumnSpec : ColumnSpecBase
{
	public ColumnSpec()
	{
		this.Initialize();
	}

	/// <summary>
	/// Initialize is not called on this path. Anything absent from the bag keeps its field default,
	/// such as visible being true. Each value must have the type it is cast to here.
	/// </summary>
	internal ColumnSpec(PropertyBag properties)
	{
		this.properties = properties;
		if (this.properties.ContainsKey(StringLookup.Get(-1029436983)))
		{
			this.Apply((this.properties.Get(StringLookup.Get(-1029436983)) as EncodedText).GetValue());
		}
		if (this.properties.ContainsKey(StringLookup.Get(-1029437410)))
		{
			this.Apply((this.properties.Get(StringLookup.Get(-1029437410)) as NumericValue).GetValue());
		}
		if (this.properties.ContainsKey(StringLookup.Get(-1029429632)))
		{
			this.ApplyFlag((this.properties.Get(StringLookup.Get(-1029429632)) as BlobValue).GetValue());
		}
		if (this.properties.ContainsKey(StringLookup.Get(-1029433035)))
		{
			this.Apply((this.properties.Get(StringLookup.Get(-1029433035)) as BlobValue).GetValue());
		}
		if (this.properties.ContainsKey(StringLookup.Get(-1029433788)))
		{
			// The string is matched exactly and case-sensitively against four names. A string that
			// matches none leaves the kind unchanged.
			string text = (this.properties.Get(StringLookup.Get(-1029433788)) as NormalizedString).GetString();
			if (text.Equals(StringLookup.Get(-1029426928)))
			{
				this.Apply(ColumnKind.String);
			}
			else if (text.Equals(StringLookup.Get(-1029323148)))
			{
				this.Apply(ColumnKind.Size);
			}
			else if (text.Equals(StringLookup.Get(-1029436983)))
			{
				this.Apply(ColumnKind.Number);
			}
			else if (text.Equals(StringLookup.Get(-1029432553)))
			{
				this.Apply(ColumnKind.Date);
			}
		}
	}

	private bool flag;

	private string name;

	private int width;

	private bool visible = true;

	private ColumnKind kind;

	private PropertyBag properties = new PropertyBag();

	/// <summary>
	/// Gives a new column its defaults: no name, width 0, the String kind, visible, flag off.
	/// </summary>
	private void Initialize()
	{
		name = null;
		width = 0;
		kind = ColumnKind.String;
		visible = true;
		flag = false;
	}

	/// <summary>
	/// Sets the column's name.
	/// </summary>
	private void Apply(string value)
	{
		name = value;
	}

	/// <summary>
	/// Sets the column's width (whole points).
	/// </summary>
	private void Apply(float value)
	{
		width = (int)value;
	}

	/// <summary>
	/// Sets whether the column is visible.
	/// </summary>
	private void Apply(bool value)
	{
		visible = value;
	}

	private void ApplyFlag(bool value)
	{
		flag = value;
	}

	private void Apply(ColumnKind value)
	{
		kind = value;
	}
}
