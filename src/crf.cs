/*
 * crf: the base of GradientBrush3. No member of it is used in this code, so it holds nothing yet.
 */
internal abstract class crf
{
}
