/*
 * dme: base of GradientBrush and the type of StreamBuffer's decoder; no member is called through
 * it, so it holds none.
 */
internal abstract class dme
{
}
