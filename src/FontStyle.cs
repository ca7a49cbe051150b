/*
 * FontStyle: the enum FontStyle (Regular, Bold, Italic, Underline, Strikeout).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Uses the same numbers as FontStyleFlags2, so a cast between the two keeps the meaning. Without a
/// Flags attribute, though, ToString of 3 prints "3".
/// </summary>
internal enum FontStyle : int
{
    Regular = 0,
    Bold = 1,
    Italic = 2,
    Underline = 4,
    Strikeout = 8,
}
