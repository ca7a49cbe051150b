/*
 * TextUnderline: the enum TextUnderline (None, Single, Words, Double, Dotted, DotDot, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System;

/// <summary>
/// The numbers are not contiguous (DashLong is 39, WavyDouble 43), so iterate with Enum.GetValues
/// rather than a numeric range. Any use of DotDot compiles with an obsolete warning.
/// </summary>
internal enum TextUnderline : int
{
    None = 0,
    Single = 1,
    Words = 2,
    Double = 3,
    Dotted = 4,
    [Obsolete("This enumeration option has been deprecated. On using this enumeration, None style will be set instead of DotDot.")]
    DotDot = 5,
    Thick = 6,
    Dash = 7,
    DashLong = 39,
    DotDash = 9,
    DotDotDash = 10,
    Wavy = 11,
    DottedHeavy = 20,
    DashHeavy = 23,
    DashLongHeavy = 55,
    DotDashHeavy = 25,
    DotDotDashHeavy = 26,
    WavyHeavy = 27,
    WavyDouble = 43,
}
