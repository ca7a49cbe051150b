/*
 * PositionLayout: the glyph positioning table of a font file; it reads its lists on construction
 * and makes each lookup by its type.
 */
internal sealed class PositionLayout : LayoutBlockBase
{
	internal PositionLayout(BinaryTableReader reader, int offset, TableLocator locator, FontFileReader area) : base(reader, offset, locator, area)
	{
		ReadTable();
	}

	/// <summary>
	/// Makes the lookup of the given type: pair adjustment (2: a PairAdjustmentSubtable per subtable, all
	/// sharing one PairAdjustmentGroup), mark to base, mark to ligature and mark to mark attachment (4 to 6) and
	/// extension (9); null for single adjustment, cursive attachment and the context lookups
	/// (1, 3, 7, 8), which it does not read.
	/// </summary>
	internal override ActionBase CreateLookup(int p0, int p1, int[] p2)
	{
		switch (p0)
		{
			case 2:
				PairAdjustmentGroup options = new PairAdjustmentGroup();
				foreach (int offset in p2)
				{
					options.Subtables.Add(new PairAdjustmentSubtable(this, p0, offset, options));
				}
				return options.Subtables.Count > 0 ? options.Subtables[0] : null;
			case 4:
				return new PatternList(this, p0, p2);
			case 5:
				return new MarkToLigatureLookup(this, p0, p2);
			case 6:
				return new FieldSheet(this, p0, p2);
			case 9:
				return new NodeGroup(this, p0, p2);
			default:
				return null;
		}
	}
}
