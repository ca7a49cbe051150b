/*
 * Store: the two stores RenderContext4 keeps. No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class Store
{
}
