/*
 * BoxBase: base of the boxes linked into a two-way tree (LayoutBox, TreeNode); each subclass holds
 * its own parent, child and sibling links.
 */
internal abstract class BoxBase
{
	/// <summary>The position and size of the box on the grid it divides.</summary>
	internal int X, Y, Width, Height;

	/// <summary>How many more times the box divides (its levels below it).</summary>
	internal int Kind;

	/// <summary>The primitives applied across the box (horizontally) and down it (vertically).</summary>
	internal DrawingPrimitive[] OpenPrimitives, ClosePrimitives;

	protected BoxBase()
	{
	}

	protected BoxBase(int x, int y, int width, int height, int kind, DrawingPrimitive[] openPrimitives, DrawingPrimitive[] closePrimitives)
	{
		X = x;
		Y = y;
		Width = width;
		Height = height;
		Kind = kind;
		OpenPrimitives = openPrimitives;
		ClosePrimitives = closePrimitives;
	}
}
