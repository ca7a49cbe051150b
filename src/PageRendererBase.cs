/*
 * PageRendererBase: base of PageRenderer2. The derived class uses no member of it, so it holds
 * nothing yet.
 */
internal abstract class PageRendererBase
{
}
