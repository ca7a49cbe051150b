/*
 * A point of a glyph outline with its flags (on or off the curve).
 */
internal struct PointWithFlags
{
}
