/*
 * CharacterTable: the character table that render and layout holders keep beside their
 * DrawSurface and CameraModel (LayoutContext, PageDrawingState, ReportExport, RenderContext6). They
 * only hold it; no member of it is called in this code, so it holds nothing yet.
 */
internal sealed class CharacterTable
{
}
