internal sealed partial class ImageSettings : ColumnSpecBase
{
    private IccProfile profile;
    private float level;
    private PropertyBag properties = new PropertyBag();

    public ImageSettings()
    {
        SetDefaults();
    }

    /// <summary>
    /// Does not call SetDefaults. When the key is missing, properties stays the empty bag from the
    /// field initializer. A null source throws when ContainsKey is called.
    /// </summary>
    internal ImageSettings(PropertyBag source)
    {
        if (source.ContainsKey(StringLookup.Get(-1029666711)))
        {
            PropertyBag settings = PdfReader.Resolve(source.Entry(StringLookup.Get(-1029666711))) as PropertyBag;
            // If the resolved entry is not a property bag, the constructor returns with level at
            // zero and profile at null.
            if (settings == null)
            {
                return;
            }

            if (settings.ContainsKey(StringLookup.Get(-1029439341)))
            {
                NodeValue value = settings.Entry(StringLookup.Get(-1029439341));
                // A non-numeric value is ignored, and level keeps zero.
                if (value is NumericValue)
                {
                    level = (value as NumericValue).ToSingle();
                }
            }

            if (settings.ContainsKey(StringLookup.Get(-1029426928)))
            {
                NodeValue profileName = settings.Entry(StringLookup.Get(-1029426928));
                if (profileName.ToString() != null)
                {
                    profile = LoadProfile(profileName.ToString());
                }
            }

            properties = settings;
        }
    }

    /// <summary>
    /// A new effect: no intensity, no style, an empty dictionary.
    /// </summary>
    private void SetDefaults()
    {
        level = 0f;
        profile = null;
        properties = new PropertyBag();
    }

    /// <summary>
    /// The effect style named in the dictionary.
    /// </summary>
    private static IccProfile LoadProfile(string name)
    {
        return new IccProfile(name);
    }
}
