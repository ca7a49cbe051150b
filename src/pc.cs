/*
 * pc: the owner a PairRecord passes to its bdt base. No member of it is called in this code, so it
 * holds nothing yet.
 */
internal sealed class pc
{
}
