/*
 * FilterContext: the image data a ProtocolCodecBase filters (its base passes the component count
 * on from it). It is made with the number of components of the image.
 */
internal sealed class FilterContext : IMultiResolutionImageData
{
	private readonly int components;

	internal FilterContext(int components)
	{
		this.components = components;
	}

	/// <summary>
	/// The number of components.
	/// </summary>
	public int GetComponentCount()
	{
		return components;
	}
}
