/*
 * VerificationOptions: the enum VerificationOptions (None).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Only None is declared, so any other number cast to this type has no member name and
/// Enum.IsDefined reports false for it.
/// </summary>
internal enum VerificationOptions : int
{
    None = 0,
}
