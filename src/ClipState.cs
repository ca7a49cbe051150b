/*
 * ClipState: the struct ClipState.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// A default instance has Enabled false and every edge and size at zero. Width and Height are
/// stored apart from the four edges, and nothing here derives one from the other.
/// </summary>
internal struct ClipState
{
    internal bool Enabled;
    internal int Left;
    internal int Top;
    internal int Right;
    internal int Bottom;
    internal int Width;
    internal int Height;
}
