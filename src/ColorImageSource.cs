internal sealed partial class ColorImageSource : ColorSpaceBase
{
	private int count;

	private byte[] data;

	/// <summary>
	/// The base colour space defaults to an RGB converter.
	/// </summary>
	private ColorSpaceBase baseSpace = new RgbConverter(ColorSpace.RGB);

	private ContentStream2 stream = new ContentStream2();

	public ColorImageSource()
	{
		// OnItemActivated is registered on the content stream before InitializeColors runs.
		stream.AddHandler(new ItemActivatedHandler(OnItemActivated));
		InitializeColors();
	}
}
