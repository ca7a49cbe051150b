/*
 * The page settings a section (page tree node) gives the pages it holds: their rotation.
 * EnumerableList keeps a copy as handed in and a second copy of that first state. (The section's
 * settings were typed ElementStyle, the name of the sampled PDF function; they have their own
 * name here.)
 */
internal sealed class SectionSettings : IDuplicable
{
	private RotateAngle rotation;

	internal SectionSettings(RotateAngle rotation)
	{
		this.rotation = rotation;
	}

	internal RotateAngle GetPageRotation()
	{
		return rotation;
	}

	public object Clone()
	{
		return MemberwiseClone();
	}
}
