/*
 * ddl: the layout held by ScriptContext (Layout). No member of it is called in this code, so it holds
 * nothing yet.
 */
internal sealed class ddl
{
}
