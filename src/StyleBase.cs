/*
 * The base of the objects that keep a resource dictionary and draw with styles: content streams
 * (FormXObject), shapes (ShapeBase) and resource holders (StrokedShapeBase).
 */
internal abstract class StyleBase
{
}
