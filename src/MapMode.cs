/// <summary>
/// Mapping modes numbered 1 to 8, so the default value 0 matches no member.
/// </summary>
internal enum MapMode
{
	MM_TEXT = 1,
	MM_LOMETRIC,
	MM_HIMETRIC,
	MM_LOENGLISH,
	MM_HIENGLISH,
	MM_TWIPS,
	MM_ISOTROPIC,
	MM_ANISOTROPIC
}
