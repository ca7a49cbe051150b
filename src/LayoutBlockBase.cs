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
}
