/// <summary>
/// Stores the given bounds, name and index in private fields at construction.
/// </summary>
internal sealed class PageMarker
{
	Rect bounds;
	string name;
	int index;

	public PageMarker(Rect bounds, string name, int index)
	{
		PageMarker self = this;
		self.bounds = bounds;
		self.name = name;
		self.index = index;
	}

	/// <summary>
	/// The index of the page the marker is on.
	/// </summary>
	internal int GetPageIndex()
	{
		return index;
	}

	internal Rect GetBounds()
	{
		return bounds;
	}

}
