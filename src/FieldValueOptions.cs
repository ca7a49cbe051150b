/*
 * FieldValueOptions: the class FieldValueOptions.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// All three switches start false because the class has no initializers.
/// </summary>
internal sealed class FieldValueOptions
{
    private bool includeChain;
    private bool validateTimestamp;
    private bool checkRevocation;
}
