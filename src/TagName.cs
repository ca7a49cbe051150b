/*
 * The standard structure types of tagged PDF that StructureUtils names and classifies. Same values
 * as ElementTag.
 */
internal enum TagName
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
