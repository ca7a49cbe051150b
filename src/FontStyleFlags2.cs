/*
 * Font style flags (moved out of PdfProcessor.cs, which cannot come into the build before most of
 * the library does).
 */
using System;

/// <summary>
/// Because of the Flags attribute, Bold | Italic (3) prints as "Bold, Italic". Regular is 0, so
/// HasFlag(Regular) is true for every value; test for regular by comparing with 0.
/// </summary>
[Flags]
internal enum FontStyleFlags2 : int
{
    Bold = 1,
    Italic = 2,
    Regular = 0,
    Strikeout = 8,
    Underline = 4,
}
