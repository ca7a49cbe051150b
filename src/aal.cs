/*
 * aal: a shape gathered for a layout item (xf) in a ShapeEnumerable.
 */
internal sealed class aal
{
}
