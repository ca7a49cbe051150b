/*
 * The base of the objects that keep a resource dictionary and draw with styles: content streams
 * (ContentStream3), shapes (ShapeBase) and resource holders (ResourceBase3).
 */
internal abstract class StyleBase
{
}
