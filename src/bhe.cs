/*
 * bhe: the kind of a RecordSummary; None and Customer get their own labels in its text.
 */
internal enum bhe
{
	None,
	Customer
}
