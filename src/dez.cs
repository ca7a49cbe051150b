/*
 * dez: the pattern held by PageDrawingState (pattern). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class dez
{
}
