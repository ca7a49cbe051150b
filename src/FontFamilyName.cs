/*
 * The five families of the standard PDF fonts; a style (bold, italic) picks one of the fourteen
 * fonts within a family.
 */
internal enum FontFamilyName
{
	Courier,
	Helvetica,
	TimesRoman,
	Symbol,
	ZapfDingbats
}
