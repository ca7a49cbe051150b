/*
 * BaseRow: the base of the LabelItem of ItemTypes (a bound rectangle and its text). The label
 * keeps its own data; no caller uses a member of the base, so it holds nothing yet.
 */
internal abstract class BaseRow
{
}
