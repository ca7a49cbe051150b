/*
 * Gives the standard structure type name (Part, Art, Sect, Div, ...) of a grouping part, as the
 * engine writes it for the structure element it opens.
 */
internal static class PartConverter
{
	internal static string Convert(PartDescriptor part)
	{
		switch (part)
		{
			case PartDescriptor.Part: return "Part";
			case PartDescriptor.Article: return "Art";
			case PartDescriptor.Section: return "Sect";
			case PartDescriptor.Division: return "Div";
			case PartDescriptor.BlockQuote: return "BlockQuote";
			case PartDescriptor.TableOfContents: return "TOC";
			case PartDescriptor.TableOfContentsItem: return "TOCI";
			default: return "Index";
		}
	}
}
