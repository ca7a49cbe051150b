/*
 * Keeps the PdfExportOptions given at construction, plus a document and a loaded flag. The nested
 * classes hold byte-array loader delegates, one paired with a string key.
 */
using System;

internal sealed class LazyBytes2 {
    private readonly PdfExportOptions options;
    private LoadedPdfDocument document;
    private bool isLoaded;
    internal LazyBytes2(PdfExportOptions options) {
        this.options = options;
    }
    private sealed class BytesHolder {
        public Func<byte[]> Loader;
    }
    private sealed class BytesWithName {
        public Func<byte[]> Loader;
        public string Key;
    }
}
