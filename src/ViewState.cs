/*
 * ViewState: the enum ViewState (AppDefault, None).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ViewState : int
{
    AppDefault = 0,
    None = 1,
}
