/*
 * dez: the pattern held by RenderState2 (pattern). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class dez
{
}
