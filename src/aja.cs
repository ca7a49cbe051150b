/*
 * aja: the handler DocumentView keeps; DocumentView sets it to a new bpb(this), so bpb derives
 * from it. No member of it is called in this code, so it holds nothing yet.
 */
internal abstract class aja
{
}
