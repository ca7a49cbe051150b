/// <summary>
/// Label positions, Inline as 0 or Top as 1.
/// </summary>
internal enum LabelPosition
{
	Inline,
	Top
}
