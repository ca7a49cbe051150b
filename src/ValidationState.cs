/*
 * ValidationState: the enum ValidationState (Unknown, Valid, Invalid).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ValidationState : int
{
    Unknown = 0,
    Valid = 1,
    Invalid = 2,
}
