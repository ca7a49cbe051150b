/*
 * MarkerShape: the mark shape of a check box or radio button.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum MarkerShape : int
{
    Check = 0,
    Circle = 1,
    Cross = 2,
    Diamond = 3,
    Square = 4,
    Star = 5,
}
