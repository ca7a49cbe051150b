/// <summary>
/// Holds raster image metadata, the data offsets and lengths and the owning session. Only the
/// session is set by the constructor; every other field keeps its default.
/// </summary>
internal sealed class RasterInfo : RasterBase
{
    private RasterHeader header;
    /// <summary>
    /// hasAlpha and isProgressive start null, which is kept apart from false.
    /// </summary>
    private bool? hasAlpha;
    private bool? isProgressive;
    private bool isLoaded;
    private long offset;
    private long length;
    private long dataOffset;
    private long dataLength;
    private int bitsPerComponent;
    private DocumentSession session;
    private long width;
    private long height;
    private long stride;
    private long position;
    private bool compressed;
    private bool inverted;
    private int components;

    internal RasterInfo(DocumentSession session)
    {
        this.session = session;
    }
}
