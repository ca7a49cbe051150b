/*
 * The structure type a page element is tagged with in a tagged PDF, as PdfPageElement keeps it.
 * The values match TagName one to one, so a tag converts to its structure name by a cast.
 */
internal enum ElementTag
{
	Paragraph,
	Heading1,
	Heading2,
	Heading3,
	Heading4,
	Heading5,
	Heading6,
	Span,
	Link,
	Figure,
	Formula,
	List,
	ListItem,
	Label,
	ListBody,
	Table,
	TableRow,
	TableHeader,
	TableData,
	Caption
}
