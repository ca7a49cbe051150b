/*
 * IccProfile: the style an ImageSettings (an annotation's border effect) names, kept by its name.
 */
internal sealed class IccProfile
{
	internal readonly string Name;

	internal IccProfile(string name)
	{
		Name = name;
	}
}
