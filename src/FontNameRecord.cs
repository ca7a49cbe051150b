/*
 * FontNameRecord: the enum FontNameRecord (Copyright, FontFamily, FontSubFamily, FontIdentifier, FontName, Version, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Values 0 to 7 line up with the first name IDs of the OpenType name table.
/// </summary>
internal enum FontNameRecord : int
{
    Copyright = 0,
    FontFamily = 1,
    FontSubFamily = 2,
    FontIdentifier = 3,
    FontName = 4,
    Version = 5,
    PostScriptName = 6,
    Trademark = 7,
}
