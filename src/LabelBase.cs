/*
 * LabelBase: the base class of TextLabel. No member of it is used in this code, so it holds
 * nothing yet.
 */
internal abstract class LabelBase
{
}
