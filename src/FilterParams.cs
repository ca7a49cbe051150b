/*
 * FilterParams: the third decoding helper of the bi-level image region decoder, kept by the
 * decoder state (SourceContext) beside its Palette and CodeTables and handed with them to each
 * BitMatrix. Both only hold it; no caller reads or writes a member, so it holds none.
 */
internal sealed class FilterParams
{
}
