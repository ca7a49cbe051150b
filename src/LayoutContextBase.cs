/*
 * LayoutContextBase: the base class of LayoutContext4. No member of it is used in this code, so
 * it holds nothing yet.
 */
internal abstract class LayoutContextBase
{
}
