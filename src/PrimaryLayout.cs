/*
 * PrimaryLayout: the glyph substitution table of a font file; it reads its lists on construction
 * and makes each lookup by its type.
 */
internal sealed partial class PrimaryLayout : LayoutBlockBase
{
	internal PrimaryLayout(BinaryTableReader reader, int offset, TableLocator locator, FontFileReader area) : base(reader, offset, locator, area)
	{
		// This runs after the base constructor has stored reader, offset, locator and area.
		ReadTable();
	}

	/// <summary>
	/// Makes the lookup of the given type over its subtables: single (1), multiple and alternate
	/// (2, 3), ligature, context and chained context (4 to 6) and extension (7) lookups; null for
	/// reverse chaining (8), which applies from the end of a run.
	/// </summary>
	internal override ActionBase CreateLookup(int p0, int p1, int[] p2)
	{
		switch (p0)
		{
			case 1:
				return new CachedMapping(this, p0, p2);
			case 2:
			case 3:
				return new IndexedTable(this, p0, p2);
			case 4:
			case 5:
			case 6:
				return new GridBase(this, p0, p2);
			case 7:
				return new NodeGroup(this, p0, p2);
			default:
				return null;
		}
	}
}
