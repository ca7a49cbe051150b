/*
 * IntegerSize: the enum IntegerSize (Short, Long).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The base type is short, so values of this enum occupy two bytes when stored in a field.
/// </summary>
internal enum IntegerSize : short
{
    Short = 3,
    Long = 4,
}
