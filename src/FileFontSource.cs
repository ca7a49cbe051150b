/*
 * Wraps a path in a ResourceLocator, using a coordinate mode that defaults to absolute. The public
 * constructors reject a null path. The internal one checks the path and builds the locator only
 * when create is true; otherwise _locator stays null.
 */
using System;

internal sealed class FileFontSource : ElementBase
{
    private ResourceLocator _locator;
    private CoordinateMode _mode = CoordinateMode.Absolute;

    public FileFontSource(string path)
    {
        if (path == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029603263));
        }
        _locator = new ResourceLocator(path, _mode);
    }

    public FileFontSource(string path, CoordinateMode mode)
    {
        if (path == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029603254));
        }
        _mode = mode;
        _locator = new ResourceLocator(path, _mode);
    }

    internal FileFontSource(string path, bool create)
    {
        if (create)
        {
            if (path == null)
            {
                throw new ArgumentNullException(StringLookup.Get(-1029603209));
            }
            // Uses the one-argument ResourceLocator constructor, so _mode is not passed.
            _locator = new ResourceLocator(path);
        }
    }
}
