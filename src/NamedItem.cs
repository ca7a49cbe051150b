/*
 * An item with a label, a name-to-int map that starts null, and a ValueList. As the field
 * collection of a form it lists the fields and keeps their /Fields array in the ValueList.
 */
using System.Collections.Generic;

internal class NamedItem : ObjectEnumerable, ColumnSpecBase
{
	internal string label = StringLookup.sfz(-1029601974);

	private Dictionary<string, int> indexByName;

	private ValueList values = new ValueList();

	/// <summary>
	/// The form the collection belongs to; the fields added through AddField get it as their form.
	/// </summary>
	internal Session Form;

	/// <summary>
	/// The array of references to the fields, the form dictionary's /Fields.
	/// </summary>
	internal ValueList GetValues()
	{
		return values;
	}

	/// <summary>
	/// Adds a new field: lists it, makes the collection's form its form and appends a reference to
	/// it to the fields array.
	/// </summary>
	internal void AddField(PdfFormFieldBase field)
	{
		field.Form = Form;
		GetItems().Add(field);
		values.Add(new ItemWrapper(field));
	}
}
