/*
 * PaintOptions: the paint options a RenderContext5 keeps beside its layout options. No member of it
 * is called in this code, so it holds nothing yet.
 */
internal sealed class PaintOptions
{
}
