/*
 * Annotation whose opacity lives in its own field and is pushed into its appearance settings,
 * instead of being read from the property bag as the base class does. The settings object is made
 * in the constructor and rebuilt on read if it has been cleared.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class StyledAnnotation : Annotation
{
	private AppearanceSettings appearanceSettings;

	private float opacity = 1f;

	private float angle;

	private AssetIndex size;

	private FloatPoint origin;

	private bool isSet;

	/// <summary>
	/// Initializes a new instance of the StyledAnnotation class.
	/// </summary>
	/// <param name="bounds">The location of the annotation.</param>
	public StyledAnnotation(Rect bounds) : base(bounds)
	{
		appearanceSettings = new AppearanceSettings(this);
	}

	/// <summary>
	/// Gets the appearance of the annotation.
	/// </summary>
	public AppearanceSettings Appearance
	{
		get
		{
			if (appearanceSettings == null)
			{
				appearanceSettings = new AppearanceSettings(this);
			}
			return appearanceSettings;
		}
	}

	/// <summary>
	/// Gets or sets the opacity of the annotation.
	/// </summary>
	public override float Opacity
	{
		get
		{
			return opacity;
		}
		set
		{
			if (value < 0f || value > 1f)
			{
				throw new ArgumentException(StringLookup.sfz(-1029595173));
			}
			// Same 0 to 1 check as the base class; a changed value is passed down the appearance
			// settings chain through GetNormal().GetGraphics().SetOpacity().
			if (!opacity.Equals(value))
			{
				opacity = value;
				appearanceSettings.GetNormal().GetGraphics().SetOpacity(opacity);
			}
			OnPropertyChanged(StringLookup.sfz(-1029595161));
		}
	}
}
