using System.Collections.Generic;

/// <summary>
/// Base for layout blocks read from a binary table. The constructor stores the reader, offset,
/// locator and area. Subclasses produce ActionBase values through the abstract method.
/// </summary>
internal abstract class LayoutBlockBase
{
	internal abstract ActionBase __nabc1b590cc3b6547741ce4e8(int p0, int p1, int[] p2);

	private BinaryTableReader reader;

	private int offset;

	private TableLocator locator;

	private System.Collections.Generic.IList<ActionBase> actions;

	private EntryBuilder entryBuilder;

	private SegmentBuilder segmentBuilder;

	internal FontFileReader Area;

	protected internal LayoutBlockBase(BinaryTableReader reader, int offset, TableLocator locator, FontFileReader area)
	{
		this.reader = reader;
		this.offset = offset;
		this.locator = locator;
		Area = area;
	}

	internal BinaryTableReader aiuw()
	{
		return reader;
	}

	/// <summary>
	/// Reads count big-endian 16-bit values at the reader's position.
	/// </summary>
	internal int[] aiva(int count)
	{
		int[] result = new int[count];
		for (int i = 0; i < count; i++)
		{
			result[i] = reader.akbz();
		}
		return result;
	}

	/// <summary>
	/// Reads the tagged record list at the given file offset (a count, then per record a four-letter
	/// tag and a 16-bit offset from the list), all at once, since callers move the reader between
	/// records.
	/// </summary>
	internal IList<TaggedOffsetRecord> __n83a83cd6faa5394fc6b747e1(int position)
	{
		reader.keq(position);
		int count = reader.akbz();
		List<TaggedOffsetRecord> entries = new List<TaggedOffsetRecord>();
		for (int i = 0; i < count; i++)
		{
			int high = reader.akbz();
			int low = reader.akbz();
			string tag = new string(new char[] { (char)(high >> 8), (char)(high & 0xFF), (char)(low >> 8), (char)(low & 0xFF) });
			entries.Add(new TaggedOffsetRecord(tag, position + reader.akbz()));
		}
		return entries;
	}

	/// <summary>
	/// Reads the table header (version, then the offsets of the script, feature and lookup lists),
	/// the script and feature lists and every lookup of the lookup list (type, flag, subtable
	/// offsets), making each through __nabc1b590cc3b6547741ce4e8.
	/// </summary>
	protected internal void aiuz()
	{
		reader.keq(offset + 4);
		int[] lists = aiva(3);
		entryBuilder = new EntryBuilder(this, offset + lists[0]);
		segmentBuilder = new SegmentBuilder(this, offset + lists[1]);
		int lookupList = offset + lists[2];
		reader.keq(lookupList);
		int[] lookups = aiva(reader.akbz());
		actions = new List<ActionBase>();
		foreach (int lookup in lookups)
		{
			reader.keq(lookupList + lookup);
			int type = reader.akbz();
			int flag = reader.akbz();
			int[] subtables = aiva(reader.akbz());
			for (int i = 0; i < subtables.Length; i++)
			{
				subtables[i] += lookupList + lookup;
			}
			ActionBase action = __nabc1b590cc3b6547741ce4e8(type, flag, subtables);
			if (action != null)
			{
				action.Flag = flag;
			}
			actions.Add(action);
		}
	}

	/// <summary>
	/// Whether a lookup flag skips a glyph, by its class in the glyph definition table.
	/// </summary>
	internal bool Skips(int glyph, int flag)
	{
		return locator != null && locator.Skips(glyph, flag);
	}

	/// <summary>
	/// The lookup at an index of the lookup list (context lookups name others by index); null for a
	/// lookup of a type this table does not read.
	/// </summary>
	internal ActionBase Lookup(int index)
	{
		return actions != null && index < actions.Count ? actions[index] : null;
	}
}
