/*
 * bqm: a LabelControl that does its own setup: the LabelControl constructor skips gvz for it.
 */
internal sealed class bqm : LabelControl
{
}
