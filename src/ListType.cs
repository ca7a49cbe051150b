/*
 * ListType: the enum ListType (NotDefined, None, Numbered, Picture, Bulleted).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Declared out of numeric order, with Bulleted 1, Numbered 2, Picture 3 and None 4. NotDefined is
/// 0 and the default, and it is a different value from None.
/// </summary>
internal enum ListType : sbyte
{
    NotDefined = 0,
    None = 4,
    Numbered = 2,
    Picture = 3,
    Bulleted = 1,
}
