/*
 * Carries DPI-based resolution settings and their scale factors; both constructors go through
 * SetDpi.
 */
using SkiaSharp;

#region ResolutionSettings class
internal sealed partial class ResolutionSettings
{
	#region consts
	internal static readonly float DefaultDpiX = 96;

	internal static readonly float DefaultDpiY = 96;

	internal static readonly float MinDpi;

	internal static readonly float MaxDpi;

	internal static readonly float DpiStep;

	internal static readonly float DpiTolerance;
	#endregion consts

	#region private variables
	private double[] scaleFactors;
	#endregion private variables

	#region ctors
	public ResolutionSettings()
	{
		// The parameterless form passes only the X default of 96; SetDpi takes a single value, so
		// DefaultDpiY is not used here.
		SetDpi(DefaultDpiX);
	}

	public ResolutionSettings(float dpi)
	{
		SetDpi(dpi);
	}

	/// <summary>
	/// Keeps the scale from PDF points (72 per inch) to device pixels at the given DPI, the same
	/// for both axes.
	/// </summary>
	private void SetDpi(float dpi)
	{
		scaleFactors = new double[] { dpi / 72.0, dpi / 72.0 };
	}
	#endregion ctors
}
#endregion ResolutionSettings class
