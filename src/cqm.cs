/*
 * cqm: the handler held by ScriptContext (Handlers, by name). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class cqm
{
}
