internal sealed class ImageLoader {
    private Bitmap bitmap;
    private AttributeSet attributes;
    private CmsContentInfo context;
    private ResourceLoader3 resourceLoader;

    /// <summary>
    /// Reads the context value as a node list; a value of another type gives null to AttributeSet.
    /// A bitmap is built from the attribute data's octets only when that data value is not null,
    /// otherwise bitmap stays null. A non-null data value that is not an OctetStringValue makes the
    /// cast throw.
    /// </summary>
    internal ImageLoader(CmsContentInfo context) {
        this.context = context;
        attributes = new AttributeSet(this.context.GetValue() as NodeList);
        if (attributes.GetData().GetValue() != null) {
            bitmap = new Bitmap(((OctetStringValue)attributes.GetData().GetValue()).GetOctets());
        }
    }
}
