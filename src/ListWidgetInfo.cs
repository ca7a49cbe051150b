using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Mirrors ChoiceWidgetInfo for list widgets: each constructor fills its own group of fields, and
/// the rest stay null.
/// </summary>
internal sealed class ListWidgetInfo : ListFieldBase
{
	private IDictionary<int, IList<IRangeCheck>> rangesByIndex;

	private ListOptions options;

	private ICollection<int> selectedIndices;

	private IList<IList<IRangeCheck>> rangeGroups;

	private ListSegment firstSegment;

	private ListSegment middleSegment;

	private ListSegment lastSegment;

	/// <summary>
	/// The third constructor stores its font code map here through the IRangeCheck interface.
	/// </summary>
	private IRangeCheck rangeCheck;

	#region BuildMethods

	internal ListWidgetInfo(ListHost host, int index, IDictionary<int, IList<IRangeCheck>> ranges, ListOptions listOptions) : base(host, index)
	{
		rangesByIndex = ranges;
		options = listOptions;
	}

	/// <summary>
	/// This is the only constructor that fills the first, middle and last segments; they are stored
	/// as given.
	/// </summary>
	internal ListWidgetInfo(ListHost host, int index, ICollection<int> indices, ListSegment first, ListSegment middle, ListSegment last, ListOptions listOptions) : base(host, index)
	{
		selectedIndices = indices;
		firstSegment = first;
		middleSegment = middle;
		lastSegment = last;
		options = listOptions;
	}

	internal ListWidgetInfo(ListHost host, int index, FontCodeMap codeMap, ListOptions listOptions) : base(host, index)
	{
		rangeCheck = codeMap;
		options = listOptions;
	}

	#endregion
}
