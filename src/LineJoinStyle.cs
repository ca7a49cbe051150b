/// <summary>
/// Line join styles: Miter 0, Round 1, Bevel 2.
/// </summary>
internal enum LineJoinStyle
{
	Miter,
	Round,
	Bevel
}
