/*
 * ddz: the base of FontStyleState. No member of it is used in this code, so it holds nothing yet.
 */
internal abstract class ddz
{
}
