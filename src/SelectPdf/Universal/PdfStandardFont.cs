/*
 * The 14 standard PDF fonts, which every viewer has and which are never embedded. Cast to the
 * internal StandardFontType, so both keep the same numbers.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// The standard PDF fonts.
	/// </summary>
	public enum PdfStandardFont
	{
		/// <summary>Courier.</summary>
		Courier,
		/// <summary>Courier bold.</summary>
		CourierBold,
		/// <summary>Courier bold oblique.</summary>
		CourierBoldOblique,
		/// <summary>Courier oblique.</summary>
		CourierOblique,
		/// <summary>Helvetica.</summary>
		Helvetica,
		/// <summary>Helvetica bold.</summary>
		HelveticaBold,
		/// <summary>Helvetica bold oblique.</summary>
		HelveticaBoldOblique,
		/// <summary>Helvetica oblique.</summary>
		HelveticaOblique,
		/// <summary>Symbol.</summary>
		Symbol,
		/// <summary>Times bold.</summary>
		TimesBold,
		/// <summary>Times bold italic.</summary>
		TimesBoldItalic,
		/// <summary>Times italic.</summary>
		TimesItalic,
		/// <summary>Times roman.</summary>
		TimesRoman,
		/// <summary>Zapf Dingbats.</summary>
		ZapfDingbats
	}
}
