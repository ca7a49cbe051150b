using System.Collections.Generic;

/// <summary>
/// Base for layout blocks read from a binary table. The constructor stores the reader, offset,
/// locator and area. Subclasses produce ActionBase values through the abstract method.
/// </summary>
internal abstract class LayoutBlockBase
{
	internal abstract ActionBase CreateLookup(int p0, int p1, int[] p2);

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

	internal BinaryTableReader GetReader()
	{
		return reader;
	}

	/// <summary>
	/// Reads count big-endian 16-bit values at the reader's position.
	/// </summary>
	internal int[] ReadUInt16Array(int count)
	{
		int[] result = new int[count];
		for (int i = 0; i < count; i++)
		{
			result[i] = reader.ReadUInt16();
		}
		return result;
	}

	/// <summary>
	/// Reads the tagged record list at the given file offset (a count, then per record a four-letter
	/// tag and a 16-bit offset from the list), all at once, since callers move the reader between
	/// records.
	/// </summary>
	internal IList<TaggedOffsetRecord> ReadTaggedRecords(int position)
	{
		reader.Seek(position);
		int count = reader.ReadUInt16();
		List<TaggedOffsetRecord> entries = new List<TaggedOffsetRecord>();
		for (int i = 0; i < count; i++)
		{
			int high = reader.ReadUInt16();
			int low = reader.ReadUInt16();
			string tag = new string(new char[] { (char)(high >> 8), (char)(high & 0xFF), (char)(low >> 8), (char)(low & 0xFF) });
			entries.Add(new TaggedOffsetRecord(tag, position + reader.ReadUInt16()));
		}
		return entries;
	}

	/// <summary>
	/// Reads the table header (version, then the offsets of the script, feature and lookup lists),
	/// the script and feature lists and every lookup of the lookup list (type, flag, subtable
	/// offsets), making each through CreateLookup.
	/// </summary>
	protected internal void ReadTable()
	{
		reader.Seek(offset + 4);
		int[] lists = ReadUInt16Array(3);
		entryBuilder = new EntryBuilder(this, offset + lists[0]);
		segmentBuilder = new SegmentBuilder(this, offset + lists[1]);
		int lookupList = offset + lists[2];
		reader.Seek(lookupList);
		int[] lookups = ReadUInt16Array(reader.ReadUInt16());
		actions = new List<ActionBase>();
		foreach (int lookup in lookups)
		{
			reader.Seek(lookupList + lookup);
			int type = reader.ReadUInt16();
			int flag = reader.ReadUInt16();
			int[] subtables = ReadUInt16Array(reader.ReadUInt16());
			for (int i = 0; i < subtables.Length; i++)
			{
				subtables[i] += lookupList + lookup;
			}
			ActionBase action = CreateLookup(type, flag, subtables);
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
