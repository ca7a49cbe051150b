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
}
