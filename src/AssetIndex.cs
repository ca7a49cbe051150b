/*
 * A size with float width and height (page and text sizes).
 */

/// <summary>
/// A size with float width and height.
/// </summary>
internal struct AssetIndex
{
	private float width;
	private float height;
	public static readonly AssetIndex Default = default(AssetIndex);

	public AssetIndex(float width, float height)
	{
		this.width = width;
		this.height = height;
	}

	/// <summary>
	/// The horizontal extent, the width (what a page rotated by 180 or 270 degrees starts from).
	/// </summary>
	internal float GetExtentWidth()
	{
		return GetWidth();
	}

	public float GetWidth()
	{
		return width;
	}

	public float GetHeight()
	{
		return height;
	}

	public override bool Equals(object obj)
	{
		return obj is AssetIndex other && this == other;
	}

	public override int GetHashCode()
	{
		return width.GetHashCode() ^ (height.GetHashCode() << 7);
	}

	public static bool operator ==(AssetIndex left, AssetIndex right)
	{
		return left.width == right.width && left.height == right.height;
	}

	public static bool operator !=(AssetIndex left, AssetIndex right)
	{
		return !(left == right);
	}
}
