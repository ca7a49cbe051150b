/*
 * Record of image properties; width, height and bits per component start at -1 so they differ from
 * any real zero, and the key starts as NodeKey.Empty.
 */
using System.Collections.Generic;
using System.IO;

internal sealed class ImageInfo {
    private int width = -1;
    private int height = -1;
    private int bitsPerComponent = -1;

    private bool isMask;

    private int dpiX;
    private int dpiY;
    private int frameCount;

    private int offsetX;
    private int offsetY;

    private AnchorPosition anchor;

    private System.Collections.Generic.Dictionary<string, System.IO.Stream> streams;

    private NodeKey key = NodeKey.Empty;
}
