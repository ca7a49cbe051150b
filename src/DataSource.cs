/*
 * DataSource: the source a TypedHolder reads its value from, given by IBinarySource.Read (held
 * only; no member is read).
 */
internal sealed class DataSource
{
}
