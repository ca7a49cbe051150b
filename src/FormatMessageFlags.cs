/*
 * FormatMessageFlags: the enum FormatMessageFlags (AllocateBuffer, IgnoreInserts, FromString, FromHmodule, FromSystem, ArgumentArray).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Single-bit values from 256 to 8192 that combine with OR; for example FromSystem | IgnoreInserts
/// is 4608.
/// </summary>
internal enum FormatMessageFlags : int
{
    AllocateBuffer = 256,
    IgnoreInserts = 512,
    FromString = 1024,
    FromHmodule = 2048,
    FromSystem = 4096,
    ArgumentArray = 8192,
}
