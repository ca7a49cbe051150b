/*
 * The common base of the page-layout frames: the four-edge bounds and padding frames of
 * ItemTypes and the vector shapes of ShapeRenderers. The frames keep their own geometry; no caller
 * uses a member of the base.
 */

/// <summary>
/// Base of a page-layout frame.
/// </summary>
internal abstract class Frame2
{
}
