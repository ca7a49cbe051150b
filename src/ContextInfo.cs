/*
 * ContextInfo: the context an ObjectWriter writes in (its Context field). No member of it is called
 * in this code, so it holds nothing yet.
 */
internal sealed class ContextInfo
{
}
