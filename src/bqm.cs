/*
 * bqm: a LabelControl that does its own setup: the LabelControl constructor skips InitializeLabel for it.
 */
internal sealed class bqm : LabelControl
{
}
