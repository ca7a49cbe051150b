/*
 * NativeHandle: the handle a RenderContext5 keeps in its handle field. No member of it is called in
 * this code, so it holds nothing yet.
 */
internal sealed class NativeHandle
{
}
