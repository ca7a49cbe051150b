/*
 * ValidationException: the class ValidationException (FontException).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Derives from FontException, so a catch for FontException also catches these.
/// </summary>
internal sealed class ValidationException : FontException
{
    private ValidationIssue issue;
}
