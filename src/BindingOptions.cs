/*
 * BindingOptions: the options PairBinding keeps beside its two colours. No member of it is called in this
 * code, so it holds nothing yet.
 */
internal sealed class BindingOptions
{
}
