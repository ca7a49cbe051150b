/*
 * Width and height of a page in points, as the page collection hands a requested size to the
 * engine and as a page reports its size back.
 */
internal struct PageDimensions
{
	private readonly float width;
	private readonly float height;

	internal PageDimensions(float width, float height)
	{
		this.width = width;
		this.height = height;
	}

	internal float GetWidth()
	{
		return width;
	}

	internal float GetHeight()
	{
		return height;
	}
}
