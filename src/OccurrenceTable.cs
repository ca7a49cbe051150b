/// <summary>
/// Builds, for each position from 0 to size minus one, a count of how many ranges start there,
/// walking the ranges from last to first. Each range start must lie below size, or the increment
/// throws. For example, starts 2, 2 and 5 with size 6 give counts[2] = 2 and counts[5] = 1, with
/// every other count 0.
/// </summary>
internal sealed class OccurrenceTable : NodeVisitor
{
	public OccurrenceTable(ClipRange[] ranges, int size) : base(ranges, size)
	{
		int length = ranges.Length;
		this.counts = new int[size];
		this.entries = new EntryData[size];
		int i = length - 1;
		while (0 <= i)
		{
			this.counts[ranges[i].start]++;
			i--;
		}
	}

	public override string ToString()
	{
		return StringLookup.Get(-1029234802);
	}

	private int[] offsets;

	private int[] order;

	private int[] positions;

	private int[] lengths;

	private int[] counts;

	private EntryData[] entries;
}
