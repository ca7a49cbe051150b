/// <summary>
/// Image placement choices: Fit, Center, Stretch, Tile.
/// </summary>
internal enum ImagePlacement
{
	Fit,
	Center,
	Stretch,
	Tile
}
