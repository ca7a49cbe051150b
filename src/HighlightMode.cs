/// <summary>
/// Highlight modes, NoHighlighting as 0 through Push as 3.
/// </summary>
internal enum HighlightMode
{
	NoHighlighting,
	Invert,
	Outline,
	Push
}
