/*
 * The grouping structure types of tagged PDF that PartConverter names. Same values as DocumentPart.
 */
internal enum PartDescriptor
{
	Part,
	Article,
	Section,
	Division,
	BlockQuote,
	TableOfContents,
	TableOfContentsItem,
	Index
}
