/*
 * A font as a list of faces with a name, a size in points and the extent it covers. Moved here
 * from PdfProcessor.cs.
 */
internal sealed class FontEntry
{
    internal FontFace[] faces;
    internal string name;
    internal AssetIndex assets;
    internal float size;
}
