/*
 * Palette: the colour palette that the image-region decoding classes (BitMatrix, SourceContext)
 * keep beside their CodeTables and FilterParams. None of them reads a member of it, so it holds
 * nothing yet.
 */
internal sealed class Palette
{
}
