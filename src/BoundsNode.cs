/// <summary>
/// Abstract node in a tree of integer rectangles. It stores the min and max corners, links to a
/// parent, left and right children and a Next node, and a flag marking leaves.
/// </summary>
internal abstract class BoundsNode
{
	/// <summary>
	/// <b>Initializes a new instance of the BoundsNode class.</b>
	/// </summary>
	public BoundsNode(int minX, int minY, int maxX, int maxY)
	{
		MinX = minX;
		MinY = minY;
		MaxX = maxX;
		MaxY = maxY;
	}

	internal BoundsNode Parent;

	internal BoundsNode Left;

	internal BoundsNode Right;

	internal BoundsNode Next;

	internal bool IsLeaf;

	/// <summary>
	/// The minX coordinate
	/// </summary>
	public int MinX;

	/// <summary>
	/// The minY coordinate
	/// </summary>
	public int MinY;

	/// <summary>
	/// The maxX coordinate
	/// </summary>
	public int MaxX;

	/// <summary>
	/// The maxY coordinate
	/// </summary>
	public int MaxY;
}
