/*
 * FontRegistry: the fonts of a form's default resources (/DR /Font of the AcroForm dictionary),
 * which the default-appearance strings of its fields name.
 */
using System.Collections.Generic;

/// <summary>
/// Names the fonts a form's fields are drawn with.
/// </summary>
internal sealed class FontRegistry
{
	private readonly PropertyBag form;

	private readonly Dictionary<ColumnSpecBase, NormalizedString> names = new Dictionary<ColumnSpecBase, NormalizedString>();

	internal FontRegistry(PropertyBag form)
	{
		this.form = form;
	}

	/// <summary>
	/// The resource name of the font: the one it was given before, else a new one (F1, F2, ...)
	/// under which it is added to /DR /Font.
	/// </summary>
	internal NormalizedString AddFont(ColumnSpecBase font)
	{
		NormalizedString name;
		if (names.TryGetValue(font, out name))
			return name;
		PropertyBag resources = GetOrAdd(form, "DR");
		PropertyBag fonts = GetOrAdd(resources, "Font");
		int number = fonts.Count() + 1;
		while (fonts.ContainsKey("F" + number))
			number++;
		name = new NormalizedString("F" + number);
		fonts.Set(name.GetText(), font);
		names[font] = name;
		return name;
	}

	/// <summary>
	/// The dictionary under the key of the owner, added empty when it has none.
	/// </summary>
	internal static PropertyBag GetOrAdd(PropertyBag owner, string key)
	{
		PropertyBag entry = PdfReader.Resolve(owner.Get(key)) as PropertyBag;
		if (entry == null)
		{
			entry = new PropertyBag();
			owner.Set(key, entry);
		}
		return entry;
	}
}
