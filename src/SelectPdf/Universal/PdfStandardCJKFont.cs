/*
 * The standard Chinese, Japanese and Korean fonts of PDF viewers' Asian font packs. The font
 * factory takes the value as an int.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The standard CJK fonts.
	/// </summary>
	public enum PdfStandardCJKFont
	{
		/// <summary>Japanese gothic: HeiseiKakuGo-W5.</summary>
		HeiseiKakuGothicW5,
		/// <summary>Japanese mincho: HeiseiMin-W3.</summary>
		HeiseiMinchoW3,
		/// <summary>Korean gothic: HYGoThic-Medium.</summary>
		HanyangSystemsGothicMedium,
		/// <summary>Korean myeongjo: HYSMyeongJo-Medium.</summary>
		HanyangSystemsShinMyeongJoMedium,
		/// <summary>Traditional Chinese: MHei-Medium.</summary>
		MonotypeHeiMedium,
		/// <summary>Traditional Chinese: MSung-Light.</summary>
		MonotypeSungLight,
		/// <summary>Simplified Chinese: STSong-Light.</summary>
		SinoTypeSongLight
	}
}
