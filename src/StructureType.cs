/*
 * StructureType: the standard roles of tagged-structure elements (the kinds of SceneNode).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// None is last at 43 rather than 0, so default(StructureType) and any zeroed field mean
/// Annotation. Inserting a member before None changes None's number.
/// </summary>
internal enum StructureType : int
{
    Annotation = 0,
    Article = 1,
    BibliographyEntry = 2,
    BlockQuotation = 3,
    Caption = 4,
    Code = 5,
    Division = 6,
    Document = 7,
    Figure = 8,
    Form = 9,
    Formula = 10,
    Heading = 11,
    HeadingLevel1 = 12,
    HeadingLevel2 = 13,
    HeadingLevel3 = 14,
    HeadingLevel4 = 15,
    HeadingLevel5 = 16,
    HeadingLevel6 = 17,
    Index = 18,
    Label = 19,
    Link = 20,
    List = 21,
    ListBody = 22,
    ListItem = 23,
    Note = 24,
    Paragraph = 25,
    Part = 26,
    Private = 27,
    Quotation = 28,
    Reference = 29,
    Ruby = 30,
    Section = 31,
    Span = 32,
    Table = 33,
    TableBodyRowGroup = 34,
    TableDataCell = 35,
    TableFooterRowGroup = 36,
    TableHeader = 37,
    TableHeaderRowGroup = 38,
    TableOfContent = 39,
    TableOfContentItem = 40,
    TableRow = 41,
    Warichu = 42,
    None = 43,
}
