internal sealed partial class Bounds2
{
	public Bounds2()
	{
		// A new instance starts at zero width and height, set through the same setters the sized
		// constructor uses.
		int initialWidth = 0;
		int initialHeight = 0;
		this.SetWidth(initialWidth);
		this.SetHeight(initialHeight);
	}

	public Bounds2(int width, int height)
	{
		this.SetWidth(width);
		this.SetHeight(height);
	}

	private int width;

	private int height;

	internal void SetWidth(int value)
	{
		width = value;
	}

	internal void SetHeight(int value)
	{
		height = value;
	}
}
