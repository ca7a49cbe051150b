/*
 * FontErrorCollector: the class FontErrorCollector (ErrorCollectorBase).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System.Collections.Generic;

internal sealed class FontErrorCollector : ErrorCollectorBase
{
    private List<FontException> errors;
    private bool hasErrors;
}
