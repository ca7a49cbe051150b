/*
 * CharacterTypeFlags: the enum CharacterTypeFlags (C3_DIACRITIC, C3_VOWELMARK, C3_SYMBOL, C3_KATAKANA, C3_HIRAGANA, C3_HALFWIDTH, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Each non-zero member is one bit and members can be ORed. C3_NOTAPPLICABLE is 0 and sets nothing,
/// and C3_ALPHA at 32768 is the top bit of the ushort base. Example: C3_KATAKANA | C3_HALFWIDTH is
/// 80; without a Flags attribute, ToString of 80 prints the number rather than names.
/// </summary>
internal enum CharacterTypeFlags : ushort
{
    C3_DIACRITIC = 2,
    C3_VOWELMARK = 4,
    C3_SYMBOL = 8,
    C3_KATAKANA = 16,
    C3_HIRAGANA = 32,
    C3_HALFWIDTH = 64,
    C3_FULLWIDTH = 128,
    C3_IDEOGRAPH = 256,
    C3_KASHIDA = 512,
    C3_LEXICAL = 1024,
    C3_ALPHA = 32768,
    C3_NOTAPPLICABLE = 0,
}
