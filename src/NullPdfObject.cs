/*
 * NullPdfObject: the class NullPdfObject.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal abstract class NullPdfObject
{
    /// <summary>
    /// A static readonly field can only be assigned in a static initializer or static constructor,
    /// so after type initialisation every reader sees the same reference.
    /// </summary>
    public static readonly NullPdfObject Empty;
}
