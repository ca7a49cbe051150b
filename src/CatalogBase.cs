/*
 * The catalog flags as PdfDocument hands them to and reads them from its engine (the engine keeps
 * them as OptionFlags); no flag is set by default.
 */
[System.Flags]
internal enum CatalogBase
{
	None = 0
}
