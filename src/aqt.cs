/*
 * aqt: the widgets of a list box field, in the order of its kids array.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The yt widgets of a ChoiceWidget.
/// </summary>
internal sealed class aqt : IEnumerable<yt>
{
	private readonly List<yt> items = new List<yt>();

	internal void mjn(yt item)
	{
		items.Add(item);
	}

	public IEnumerator<yt> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
