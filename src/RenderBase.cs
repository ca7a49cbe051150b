/*
 * RenderBase: base of RenderContext4. The derived class uses no member of it (its Initialize reads
 * its own fields), so it holds nothing yet.
 */
internal abstract class RenderBase
{
}
