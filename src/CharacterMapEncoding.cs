/*
 * CharacterMapEncoding: the enum CharacterMapEncoding (Unknown, Symbol, Unicode, Macintosh, UnicodeUCS4).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum CharacterMapEncoding : int
{
    Unknown = 0,
    Symbol = 1,
    Unicode = 2,
    Macintosh = 3,
    UnicodeUCS4 = 4,
}
