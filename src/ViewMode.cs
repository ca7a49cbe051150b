/// <summary>
/// View modes: Details 0, Tile 1, Hidden 2.
/// </summary>
internal enum ViewMode
{
	Details,
	Tile,
	Hidden
}
