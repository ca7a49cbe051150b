/*
 * ILimitedSource: the interface ILimitedSource.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal interface ILimitedSource
{
    void SetLimit(ItemLimit limit);
    LimitedResult GetResult();
}
