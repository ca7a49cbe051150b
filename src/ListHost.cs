/*
 * ListHost: the base of an OpenType layout table (NamedBlock) whose lists the lookup classes (LayoutLookupBase,
 * SheetBase, ListFieldBase and their subclasses) are built from. It keeps the reader, the table's
 * offset in the font file, the table kind and the font, and ReadTable reads the table header and its
 * lookup list: each lookup's type, flags and the file offsets of its subtables.
 */
internal abstract class ListHost
{
	protected readonly BinaryStringReader reader;

	/// <summary>
	/// Start of the table, in bytes from the start of the font file.
	/// </summary>
	protected readonly int offset;

	protected readonly byk kind;

	protected readonly FontMetrics metrics;

	/// <summary>
	/// File offsets of the script list and the feature list; 0 when the table has none.
	/// </summary>
	internal int ScriptListOffset;

	internal int FeatureListOffset;

	internal int[] LookupTypes = new int[0];

	internal int[] LookupFlags = new int[0];

	/// <summary>
	/// Per lookup, the file offsets of its subtables.
	/// </summary>
	internal int[][] SubtableOffsets = new int[0][];

	protected ListHost(BinaryStringReader reader, int offset, byk kind, FontMetrics metrics)
	{
		this.reader = reader;
		this.offset = offset;
		this.kind = kind;
		this.metrics = metrics;
	}

	/// <summary>
	/// Reads the header (version, then the offsets of the script, feature and lookup lists) and
	/// the lookup list from the font's bytes.
	/// </summary>
	protected void ReadTable()
	{
		byte[] data = metrics.Data;
		ScriptListOffset = Link(data, offset, offset + 4);
		FeatureListOffset = Link(data, offset, offset + 6);
		int lookupList = Link(data, offset, offset + 8);
		if (lookupList == 0)
		{
			return;
		}
		int count = U16(data, lookupList);
		LookupTypes = new int[count];
		LookupFlags = new int[count];
		SubtableOffsets = new int[count][];
		for (int i = 0; i < count; i++)
		{
			int lookup = lookupList + U16(data, lookupList + 2 + i * 2);
			LookupTypes[i] = U16(data, lookup);
			LookupFlags[i] = U16(data, lookup + 2);
			int[] subtables = new int[U16(data, lookup + 4)];
			for (int j = 0; j < subtables.Length; j++)
			{
				subtables[j] = lookup + U16(data, lookup + 6 + j * 2);
			}
			SubtableOffsets[i] = subtables;
		}
	}

	/// <summary>
	/// The 16-bit offset at position, made absolute from start; 0 stays 0 (no list).
	/// </summary>
	private static int Link(byte[] data, int start, int position)
	{
		int value = U16(data, position);
		return value == 0 ? 0 : start + value;
	}

	private static int U16(byte[] data, int position)
	{
		return data[position] << 8 | data[position + 1];
	}
}
