/*
 * Renderer: the class Renderer.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Subclasses supply four abstract operations, including a Render overload that takes a rectangle
/// as x, y, width and height. In an override that uses those parameter names, the parameters hide
/// the internal width and height fields, which must then be reached through this.
/// </summary>
internal abstract class Renderer
{
    internal ITiledImageSource reader;
    internal int width;
    internal int height;
    public abstract void Render();
    public abstract void Flush();
    public abstract void Reset();
    public abstract void Render(int x, int y, int width, int height);
}
