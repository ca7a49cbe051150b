/*
 * The standard CJK fonts a PDF viewer supplies without embedding, in the order of the public
 * PdfStandardCJKFont enum, which reaches the font handle as its number.
 */
internal enum StandardCjkFont
{
	HeiseiKakuGothicW5,
	HeiseiMinchoW3,
	HanyangSystemsGothicMedium,
	HanyangSystemsShinMyeongJoMedium,
	MonotypeHeiMedium,
	MonotypeSungLight,
	SinoTypeSongLight
}
