/*
 * The grouping parts a tagged document is divided into (PdfDocument.AddDocumentPart opens one in
 * the structure tree, FlushCore closes it). Same values as PartDescriptor.
 */
internal enum DocumentPart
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
