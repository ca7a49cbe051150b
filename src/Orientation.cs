/// <summary>
/// Orientation, Horizontal as 0 or Vertical as 1.
/// </summary>
internal enum Orientation
{
	Horizontal,
	Vertical
}
