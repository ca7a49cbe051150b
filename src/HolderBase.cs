/*
 * HolderBase: base of the path holders (ItemHolderBase).
 */
internal abstract class HolderBase
{
}
