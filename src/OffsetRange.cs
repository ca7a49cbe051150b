/*
 * Range value built on SortItem that holds start and end offsets, a segment count and two flags,
 * and compares these field by field once the base equality holds.
 */
using System;
using System.Runtime;

#pragma warning disable 1591

internal sealed partial class OffsetRange : SortItem
{
	private int segmentCount;
	private bool hasStart;
	private bool hasEnd;

	#region data
	/// <summary>
	/// Both offsets start at -1 before any constructor body runs.
	/// </summary>
	private int startOffset = -1;
	private int endOffset = -1;

	#endregion data

	private static int[] sizeTable = new int[] {
		2352,
		2480,
		2544,
		2608,
		2736,
		2864,
		2992,
		3120,
		3248,
		3376,
		3515,
		6042};

	internal OffsetRange(SortItem source) : base(source)
	{
		Initialize();
	}

	internal OffsetRange(SortItem source, int start, int end, int count) : base(source)
	{
		// This constructor goes through the setters, while the next one assigns the fields
		// directly and also sets both flags.
		SetStartOffset(start);
		SetEndOffset(end);
		SetSegmentCount(count);
	}

	internal OffsetRange(SortItem source, int start, int end, int count, bool withStart, bool withEnd) : base(source)
	{
		startOffset = start;
		endOffset = end;
		segmentCount = count;
		hasStart = withStart;
		hasEnd = withEnd;
	}

	public override bool Equals(object obj)
	{
		if (!base.Equals(obj))
		{
			return false;
		}

		OffsetRange other = obj as OffsetRange;
		if (GetStartOffset() != other.GetStartOffset())
		{
			return false;
		}

		if (GetEndOffset() == other.GetEndOffset() && GetSegmentCount() == other.GetSegmentCount() && HasStart() == other.HasStart() && HasEnd() == other.HasEnd())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Clears the offsets to -1, the segment count to 0 and both flags.
	/// </summary>
	private void Initialize()
	{
		startOffset = -1;
		endOffset = -1;
		segmentCount = 0;
		hasStart = false;
		hasEnd = false;
	}

	internal int GetStartOffset()
	{
		return startOffset;
	}

	internal void SetStartOffset(int value)
	{
		startOffset = value;
	}

	internal int GetEndOffset()
	{
		return endOffset;
	}

	internal void SetEndOffset(int value)
	{
		endOffset = value;
	}

	internal int GetSegmentCount()
	{
		return segmentCount;
	}

	internal void SetSegmentCount(int value)
	{
		segmentCount = value;
	}

	internal bool HasStart()
	{
		return hasStart;
	}

	internal bool HasEnd()
	{
		return hasEnd;
	}
}
