internal sealed partial class DpiSettings
{
	internal static readonly float DefaultDpiX;

	internal static readonly float DefaultDpiY;

	internal static readonly float OriginX;

	internal static readonly float OriginY;

	internal static readonly float MarginX;

	internal static readonly float MarginY;

	private double[] transform;

	/// <summary>
	/// Both default resolutions are 96. OriginX, OriginY, MarginX and MarginY are never assigned,
	/// so they stay 0.
	/// </summary>
	static DpiSettings()
	{
		DefaultDpiX = 96f;
		DefaultDpiY = 96f;
	}

	public DpiSettings()
	{
		SetDpi(DefaultDpiX);
	}

	public DpiSettings(float dpi)
	{
		SetDpi(dpi);
	}

	/// <summary>
	/// Sets the resolution: transform becomes the matrix (a b c d e f) that scales PDF points
	/// (72 per inch) to pixels at dpi, moved to OriginX, OriginY.
	/// </summary>
	private void SetDpi(float dpi)
	{
		double scale = dpi / 72.0;
		transform = new double[] { scale, 0, 0, scale, OriginX, OriginY };
	}
}
