/*
 * XrefTable: the cross-reference table held by DocumentSession (xrefTable). No member of it is called in this code, so it holds nothing yet.
 */
internal sealed class XrefTable
{
}
