/*
 * Holds the settings dictionary of a FolderView (the entry it finds as a bag or a wrapped bag).
 */
internal sealed class ViewSettings
{
	private PropertyBag properties;

	internal ViewSettings(PropertyBag settings)
	{
		properties = settings;
	}
}
