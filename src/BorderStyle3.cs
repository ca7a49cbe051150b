/// <summary>
/// Border styles, Solid as 0 through Dot as 5.
/// </summary>
internal enum BorderStyle3
{
	Solid,
	Dashed,
	Beveled,
	Inset,
	Underline,
	Dot
}
