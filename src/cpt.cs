/*
 * cpt: the trace ViewBase creates and keeps (Trace). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class cpt
{
}
