/*
 * Copies the text and numeric entries of a PropertyBag into a string-to-string dictionary and
 * keeps a reference to the bag they came from.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed partial class SettingsSnapshot : ColumnSpecBase
{
	private PropertyBag source;

	private string[] keys;

	private Dictionary<string, string> values = new Dictionary<string, string>();

	private dfh state = new dfh();

	public SettingsSnapshot()
	{
		InitializeEmpty();
	}

	/// <summary>
	/// One key name from sfz is skipped. EncodedText is stored as GetText() and NumericValue as
	/// ToSingle().ToString(); other value kinds are dropped. If two entries have the same GetName() key,
	/// Add throws ArgumentException.
	/// </summary>
	internal SettingsSnapshot(PropertyBag properties)
	{
		if (source == null)
		{
			source = properties;
			foreach (KeyValuePair<NormalizedString, NodeValue> item in properties.GetEntries())
			{
				if (!(item.Key.GetName() == StringLookup.sfz(-1029353013)))
				{
					if (item.Value is EncodedText)
					{
						values.Add(item.Key.GetName(), ((EncodedText)(object)item.Value).GetText());
					}
					else if (item.Value is NumericValue)
					{
						values.Add(item.Key.GetName(), ((NumericValue)(object)item.Value).ToSingle().ToString());
					}
				}
			}
		}
	}

	/// <summary>
	/// An empty snapshot: an empty source bag and no keys.
	/// </summary>
	private void InitializeEmpty()
	{
		source = new PropertyBag();
		keys = new string[0];
	}
}
