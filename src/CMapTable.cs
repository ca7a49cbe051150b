/*
 * Character map table with a format number, ColorKey list, key-to-name map and encoding name;
 * nested records pair a code with a glyph id and flags.
 */
using System.Collections.Generic;

internal sealed class CMapTable : CMapTableBase
{
	private sealed class MappingRecord
	{
		public int code;

		public ushort glyphId;

		public ushort glyphFlags;
	}

	private ushort format;

	private ColorKey[] keys;

	private Dictionary<ColorKey, string> keyNames;

	private string encodingName;
}
