/*
 * GraphicsStateEntry: the class GraphicsStateEntry.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// length is a separate int, not derived from data.Length, so code that replaces data must also set
/// length to keep the pair in step.
/// </summary>
internal sealed class GraphicsStateEntry
{
    internal string name;
    internal float opacity;
    internal SoftMask softMask;
    internal BlendGroup blendGroup;
    private byte[] data;
    private int length;

    /// <summary>
    /// Sets the opacity (alpha) the state paints with.
    /// </summary>
    internal void SetAlpha(float alpha)
    {
        opacity = alpha;
    }
}
