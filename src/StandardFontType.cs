/*
 * The fourteen standard PDF fonts, in the order of the public PdfStandardFont enum, which is cast
 * to this one by number.
 */
internal enum StandardFontType
{
	Courier,
	CourierBold,
	CourierBoldOblique,
	CourierOblique,
	Helvetica,
	HelveticaBold,
	HelveticaBoldOblique,
	HelveticaOblique,
	Symbol,
	TimesBold,
	TimesBoldItalic,
	TimesItalic,
	TimesRoman,
	ZapfDingbats
}
