/*
 * ResourceLocator: a path to a resource and the coordinate mode it is read in, as FileFontSource
 * builds it. The one-argument constructor leaves the mode at the enum's first value. No member is
 * read in this code beyond the constructors.
 */
internal sealed class ResourceLocator
{
	private readonly string path;

	private readonly CoordinateMode mode;

	internal ResourceLocator(string path)
	{
		this.path = path;
	}

	internal ResourceLocator(string path, CoordinateMode mode)
	{
		this.path = path;
		this.mode = mode;
	}
}
