/*
 * PageBoxType: the enum PageBoxType (ContentArea, PageArea).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// ContentArea is 0, so it is the value of any unset field of this type.
/// </summary>
internal enum PageBoxType : int
{
    ContentArea = 0,
    PageArea = 1,
}
