/*
 * IccProfile: the colour profile an ImageSettings keeps. No member of it is called in this code,
 * so it holds nothing yet.
 */
internal sealed class IccProfile
{

	/// <summary>The name of the profile (an output intent's condition or a registry name).</summary>
	internal readonly string Name;

	internal IccProfile(string name)
	{
		Name = name;
	}
}
