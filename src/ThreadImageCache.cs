/*
 * Per-thread image cache whose entries pair a source stream, an offset and a 64-bit key with a
 * decoded SkiaSharp SKImage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SkiaSharp;

internal static class ThreadImageCache
{
    private sealed class CachedImageEntry
    {
        internal Stream imageStream;

        internal long imageOffset;

        internal ulong imageKey;

        internal SKImage skImage;
    }

    /// <summary>
    /// ThreadStatic gives each thread its own copy of these fields, starting at 0 and null there,
    /// so each thread has to create its list on first use.
    /// </summary>
    [ThreadStatic]
    private static int cacheVersion;

    [ThreadStatic]
    private static List<CachedImageEntry> cachedImages;
}
