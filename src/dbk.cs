/*
 * dbk: the style a ShapeStyle2 stores; no member is read, so it holds none.
 */
internal sealed class dbk
{
}
