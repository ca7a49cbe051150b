internal sealed partial class ColorImageSource : ColorSpaceBase
{
	private int count;

	private byte[] data;

	/// <summary>
	/// The base colour space defaults to an RGB converter.
	/// </summary>
	private ColorSpaceBase baseSpace = new RgbConverter(ColorSpace.RGB);

	private PdfStreamObject stream = new PdfStreamObject();

	public ColorImageSource()
	{
		// OnItemActivated is registered on the content stream before InitializeColors runs.
		stream.AddHandler(new ItemActivatedHandler(OnItemActivated));
		InitializeColors();
	}

	/// <summary>
	/// A change of the lookup stream: its bytes are read again, and the count is the number of
	/// base-space colours they hold (three bytes each).
	/// </summary>
	private void OnItemActivated(object sender, ReportEventArgs e)
	{
		data = stream.GetDecodedBytes();
		count = data.Length / 3;
	}

	/// <summary>
	/// A new table holds no colours: the lookup stream starts empty.
	/// </summary>
	private void InitializeColors()
	{
		data = new byte[0];
		count = 0;
		stream.SetData(data);
	}
}
