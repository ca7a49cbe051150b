/*
 * TileRegion: the class TileRegion.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal sealed class TileRegion
{
    private TileSource source;
    private int x;
    private int y;
    private int width;
    private int height;
}
