/*
 * DateKind: the enum DateKind (Date, Time, DateTime).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum DateKind : int
{
    Date = 0,
    Time = 1,
    DateTime = 2,
}
