/*
 * DrawSurface: the surface that render and layout holders keep beside their CharacterTable and
 * CameraModel (LayoutContext, PageDrawingState, ReportExport, RenderContext6). They only hold it; no
 * member of it is called in this code, so it holds nothing yet.
 */
internal sealed class DrawSurface
{
}
