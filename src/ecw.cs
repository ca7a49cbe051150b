/*
 * ecw: the base of ExportSettings. No member of it is used in this code, so it holds nothing yet.
 */
internal abstract class ecw
{
}
