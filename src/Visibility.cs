/*
 * Visibility: the enum Visibility (Visible, Hidden, Inactive, Invisible).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Four states numbered 0 to 3; Visible is the default.
/// </summary>
internal enum Visibility : int
{
    Visible = 0,
    Hidden = 1,
    Inactive = 2,
    Invisible = 3,
}
