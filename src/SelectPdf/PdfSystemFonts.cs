/*
 * Gives static access to installed system fonts. Each member forwards to a FontCatalog.inn
 * overload together with DefaultValues.SharedExportOptions, to list the families, check one family or load a
 * font's bytes.
 */
namespace SelectPdf
{
	namespace Universal
	{
		using System.Collections.Generic;

		public static class PdfSystemFonts
		{
			public static IReadOnlyList<string> InstalledFamilies
			{
				get
				{
					return FontCatalog.inn(DefaultValues.SharedExportOptions);
				}
			}

			public static bool IsFamilyInstalled(string familyName)
			{
				return FontCatalog.inn(familyName, DefaultValues.SharedExportOptions);
			}

			public static byte[] LoadFontBytes(string familyName, PdfFontStyle style)
			{
				// The cast to FontStyleFlags keeps the style's numeric value.
				return FontCatalog.inn(familyName, (FontStyleFlags)style, DefaultValues.SharedExportOptions);
			}
		}
	}
}
