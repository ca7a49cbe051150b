/*
 * ColumnKind: the kind of data a ColumnSpec column holds, chosen from the column's property bag
 * by one of four names.
 */
internal enum ColumnKind
{
	String,
	Size,
	Number,
	Date
}
