/*
 * IndexMapping: the class IndexMapping (MappingBase).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Holds three int arrays and a sorted flag. The flag starts false because the class has no
/// initializers, and nothing here sets it from the arrays' contents.
/// </summary>
internal sealed class IndexMapping : MappingBase
{
    private int[] sourceIndices;
    private int[] targetIndices;
    private int[] lengths;
    private bool sorted;
}
