/*
 * RenderCommand: the pending command a LayoutContext keeps in its command field. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class RenderCommand
{
}
