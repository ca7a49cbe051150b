/*
 * Writes a document to a stream and shares that same stream with the ObjectReader built on it; it
 * is enabled by default and not embedded.
 */
using System.Collections.Generic;
using System.IO;

internal sealed class DocumentSerializer {
    private ObjectReader reader;
    private PdfLexer lexer;

    private System.IO.Stream stream;

    private WriterState state;

    private System.Collections.Generic.Dictionary<string, ItemWrapper> wrappers;
    private System.Collections.Generic.Dictionary<string, string> aliases;

    internal bool IsEnabled = true;
    internal bool IsEmbedded = false;

    /// <summary>
    /// Each serializer gets its own new WriterState.
    /// </summary>
    internal DocumentSerializer(System.IO.Stream output) {
        stream = output;
        reader = new ObjectReader(output);
        state = new WriterState();
    }
}
