/*
 * LayoutShapeBase: the abstract base of the drawn items of a layout (LineSegment, TextLayout,
 * TextElement, NodeSettingsBase); StyledText keeps one of them as its outline. Each subclass holds
 * its own data, and nothing is called through the base.
 */
internal abstract class LayoutShapeBase
{
}
