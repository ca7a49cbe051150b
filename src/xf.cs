/*
 * xf: an item of a layout (gz), owner of a list of shapes (ShapeEnumerable); those lists only keep
 * a reference to it.
 */
internal sealed class xf
{
}
