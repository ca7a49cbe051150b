/*
 * ReviewState: the reviewer states of a text annotation's reply (/State), for both state models
 * (Marked: Marked, Unmarked; Review: Accepted, Rejected, Cancelled, Completed, None). The member
 * name is what is written.
 */
/// <summary>
/// State a reviewer set on an annotation.
/// </summary>
internal enum ReviewState
{
	None,
	Accepted,
	Rejected,
	Cancelled,
	Completed,
	Marked,
	Unmarked
}
