/// <summary>
/// Font styles Regular 0, Italic 1, Bold 2; these are ordinals, so Italic | Bold gives 3, which
/// matches no member.
/// </summary>
internal enum OutlineFontStyle
{
	Regular,
	Italic,
	Bold
}
