/*
 * StreamDecoder: the class StreamDecoder (DecoderBase).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal sealed class StreamDecoder : DecoderBase
{
    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder these fields, so this struct cannot be marshaled to
    /// native code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct ReadState
    {
        public bool Completed;
        public byte[] Buffer;
        public Action<int> Callback;
        public Stream Stream;
    }
}
