/*
 * TokenType: the enum TokenType (None, Comment, Integer, Real, String, HexString, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// default(TokenType) is None, so a zero-initialised token slot holds None rather than a real kind;
/// Eof, at 12, is the highest value.
/// </summary>
internal enum TokenType : int
{
    None = 0,
    Comment = 1,
    Integer = 2,
    Real = 3,
    String = 4,
    HexString = 5,
    UnicodeString = 6,
    UnicodeHexString = 7,
    Name = 8,
    Operator = 9,
    BeginArray = 10,
    EndArray = 11,
    Eof = 12,
}
