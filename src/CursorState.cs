/*
 * CursorState: the cursor state that RenderContext4 keeps beside its cache. No member of it is
 * called in this code, so it holds nothing yet.
 */
internal sealed class CursorState
{
}
