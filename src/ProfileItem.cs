/// <summary>
/// Annotation entry with a name and a description, both starting empty, and an owning ProfileData.
/// </summary>
internal sealed class ProfileItem : AnnotationBase
{
	internal string Name = string.Empty;

	internal ProfileData Owner;

	internal string Description = string.Empty;

	public ProfileItem()
	{
	}
}
