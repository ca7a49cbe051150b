/// <summary>
/// Coordinate modes, Relative as 0 or Absolute as 1.
/// </summary>
internal enum CoordinateMode
{
	Relative,
	Absolute
}
