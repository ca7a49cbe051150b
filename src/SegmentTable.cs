/*
 * Reader over a source that keeps flagged point arrays, a point count, a header size and a stride
 * that starts at 4.
 */
using System.Collections.Generic;

internal class SegmentTable : ReaderBase
{
	private readonly ushort size;

	private List<PointWithFlags[]> points;

	private short pointCount;

	private int stride = 4;

	public SegmentTable(ReaderSource reader, ushort headerSize)
		: base(reader)
	{
		size = headerSize;
	}

	/// <summary>
	/// This constructor leaves size at 0.
	/// </summary>
	public SegmentTable(ReaderSource reader)
		: base(reader)
	{
	}
}
