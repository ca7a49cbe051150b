/*
 * Blend modes of transparent drawing (moved unchanged out of PdfProcessor.cs).
 */
/// <summary>
/// Sixteen modes numbered 0 to 15 with Normal as the default. In the PDF blend model the first
/// twelve work on each colour channel separately, while Hue, Saturation, Color and Luminosity mix
/// channels.
/// </summary>
internal enum BlendMode : int
{
    Normal = 0,
    Multiply = 1,
    Screen = 2,
    Overlay = 3,
    Darken = 4,
    Lighten = 5,
    ColorDodge = 6,
    ColorBurn = 7,
    HardLight = 8,
    SoftLight = 9,
    Difference = 10,
    Exclusion = 11,
    Hue = 12,
    Saturation = 13,
    Color = 14,
    Luminosity = 15,
}
