/*
 * BitmapVersion: the enum BitmapVersion (Version2_1Bit, Version2_4Bit, Version2_8Bit, Version2_24Bit, Version3_1Bit, Version3_4Bit, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Sixteen consecutive values in three groups: 0 to 3 for version 2, 4 to 9 for version 3 and 10 to
/// 15 for version 4. Example: Version3_4Bit is 5, and 5 minus 4 gives index 1 within the version-3
/// group.
/// </summary>
internal enum BitmapVersion : int
{
    Version2_1Bit = 0,
    Version2_4Bit = 1,
    Version2_8Bit = 2,
    Version2_24Bit = 3,
    Version3_1Bit = 4,
    Version3_4Bit = 5,
    Version3_8Bit = 6,
    Version3_16Bit = 7,
    Version3_24Bit = 8,
    Version3_32Bit = 9,
    Version4_1Bit = 10,
    Version4_4Bit = 11,
    Version4_8Bit = 12,
    Version4_16Bit = 13,
    Version4_24Bit = 14,
    Version4_32Bit = 15,
}
