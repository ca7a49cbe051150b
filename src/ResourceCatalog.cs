/*
 * Builds a catalog of entries from a document dictionary. The parameterless form starts empty and
 * stores a fresh list under a key. The other form follows a root dictionary read through PdfReader
 * and feeds its entry lists to AddEntries.
 */
using System;
using System.Collections.Generic;

#region ResourceCatalog class
internal sealed partial class ResourceCatalog : ObjectEnumerable, ColumnSpecBase
{
	#region private variables
	private ValueList items = new ValueList();

	private PropertyBag catalog = new PropertyBag();

	private System.Collections.Generic.Dictionary<string, ItemWrapper> references = new System.Collections.Generic.Dictionary<string, ItemWrapper>();

	private List<string> names;

	private int count = 0;

	internal PdfReader reader;

	private IndirectObjectTable resources;

	private PropertyBag parent;

	private int level = 1;
	#endregion private variables

	#region ctors

	public ResourceCatalog()
	{
		// A new catalog stores its items list in the catalog dictionary under
		// StringLookup.Get(-1029351483).
		catalog.SetItem(StringLookup.Get(-1029351483), items);
	}

	internal ResourceCatalog(PropertyBag source, PdfReader pdfReader)
	{
		catalog = source;
		reader = pdfReader;
		PropertyBag root = catalog.GetItem(StringLookup.Get(-1029351471)) as PropertyBag;
		// The root entry may be a direct dictionary or an indirect wrapper; only the wrapper case
		// needs PdfReader.Resolve.
		if (catalog.GetItem(StringLookup.Get(-1029351471)) as ItemWrapper != null)
		{
			if (root == null)
			{
				root = PdfReader.Resolve((catalog.GetItem(StringLookup.Get(-1029351471)) as ItemWrapper)) as PropertyBag;
			}
		}
		if (root != null)
		{
			items = PdfReader.Resolve(root.GetItem(StringLookup.Get(-1029351483))) as ValueList;
			// A root with no list of its own but with a child list is walked child by child, and
			// each child's list goes to AddEntries in order.
			if (items == null && root.GetItem(StringLookup.Get(-1029351516)) as ValueList != null)
			{
				ValueList kids = root.GetItem(StringLookup.Get(-1029351516)) as ValueList;
				if (kids != null && kids.Count() != 0)
				{
					for (int i = 0; i < kids.Count(); i++)
					{
						// Children that are neither a wrapper nor a dictionary are skipped, as are
						// resolved children that have no list.
						if (kids[i] as ItemWrapper != null || kids[i] as PropertyBag != null)
						{
							root = kids[i] as PropertyBag;
							if (kids[i] as ItemWrapper != null && root == null)
							{
								root = PdfReader.Resolve((kids[i] as ItemWrapper)) as PropertyBag;
							}
							if (root != null)
							{
								items = PdfReader.Resolve(root.GetItem(StringLookup.Get(-1029351483))) as ValueList;
								if (items != null)
								{
									AddEntries(items);
								}
							}
						}
					}
					// Returning here keeps the root-list branch from running; with an empty child
					// list control falls through and nothing is added.
					return;
				}
			}
			else if (items != null)
			{
				AddEntries(items);
			}
		}
	}

	#endregion ctors

	/// <summary>
	/// Takes the entries of a name-tree leaf: its list alternates a key string and the value's
	/// reference. Each key is recorded with its reference; pairs whose value is not a reference
	/// are skipped.
	/// </summary>
	private void AddEntries(ValueList entries)
	{
		if (names == null)
		{
			names = new List<string>();
		}
		for (int i = 0; i + 1 < entries.Count(); i += 2)
		{
			EncodedText key = PdfReader.Resolve(entries[i]) as EncodedText;
			ItemWrapper reference = entries[i + 1] as ItemWrapper;
			if (key == null || reference == null)
			{
				continue;
			}
			string name = key.GetText();
			names.Add(name);
			references[name] = reference;
			count++;
		}
	}
}
#endregion ResourceCatalog class
