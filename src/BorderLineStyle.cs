/// <summary>
/// Border styles, Solid as 0 through Dot as 5.
/// </summary>
internal enum BorderLineStyle
{
	Solid,
	Dashed,
	Beveled,
	Inset,
	Underline,
	Dot
}
