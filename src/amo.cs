/*
 * amo: the state held by ScriptContext (state). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class amo
{
}
