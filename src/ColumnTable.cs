/*
 * ColumnTable: the column table a ColumnSource keeps (held only; no member is read).
 */
internal sealed class ColumnTable
{
}
