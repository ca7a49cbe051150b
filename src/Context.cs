/*
 * Context: the context of an equation sub/superscript run (ScriptRun); the run only keeps a
 * reference to it.
 */
internal sealed class Context
{
}
