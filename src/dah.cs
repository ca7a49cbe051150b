/*
 * dah: the content kind of a page style or named resource. NumericContentBase starts with
 * Numeric; NamedResource takes its kind from its caller. Numeric is the only kind any caller names.
 */
internal enum dah
{
	Numeric = 0,
}
