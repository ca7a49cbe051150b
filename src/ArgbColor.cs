/// <summary>
/// Holds one colour as four byte channels: alpha, red, green and blue.
/// </summary>
internal struct ArgbColor
{
	private byte alphaChannel;

	private byte redChannel;

	private byte greenChannel;

	private byte blueChannel;

	public ArgbColor(byte alpha, byte red, byte green, byte blue)
	{
		alphaChannel = alpha;
		redChannel = red;
		greenChannel = green;
		blueChannel = blue;
	}

	/// <summary>
	/// The three-channel form is fully opaque, because alpha is set to byte.MaxValue, which is 255.
	/// </summary>
	public ArgbColor(byte red, byte green, byte blue)
	{
		this = new ArgbColor(byte.MaxValue, red, green, blue);
	}
}
