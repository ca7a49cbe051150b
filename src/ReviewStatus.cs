/// <summary>
/// Review markers for an item, with None as 0 so an unset field reads as None.
/// </summary>
internal enum ReviewStatus
{
	None,
	Marked,
	Review
}
