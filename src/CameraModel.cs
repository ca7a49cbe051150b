/*
 * CameraModel: the view state that render and layout holders keep beside their DrawSurface and
 * CharacterTable (LayoutContext, PageDrawingState, ReportExport, RenderContext6); LayoutModels shares
 * one instance. No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class CameraModel
{
}
