/// <summary>
/// Declares an abstract file name and an appearance that is created lazily. The first read builds
/// AppearanceSettings for this resource, and a null set is replaced by a new instance on the next
/// read.
/// </summary>
internal abstract class FileResource : Annotation
{
    private AppearanceSettings appearance;

    public abstract string FileName
    {
        get;
        set;
    }

    public AppearanceSettings Appearance
    {
        get
        {
            if (appearance == null)
            {
                appearance = new AppearanceSettings(this);
            }
            return appearance;
        }
        set
        {
            if (appearance != value)
            {
                appearance = value;
            }
        }
    }

    /// <summary>
    /// A resource annotation placed at the given bounds.
    /// </summary>
    protected FileResource(Rect bounds) : base(bounds)
    {
    }
}
