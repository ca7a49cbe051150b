/// <summary>
/// Field arrangement kinds, None as 0 through Widget as 5.
/// </summary>
internal enum FieldArrangement
{
	None,
	Row,
	Column,
	Structure,
	Manual,
	Widget
}
