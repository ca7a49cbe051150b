/*
 * FlagVisibility: whether a form field is shown and printed.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum FlagVisibility : int
{
    Visible = 0,
    Hidden = 1,
    VisibleNotPrintable = 2,
    HiddenPrintable = 3,
}
