/*
 * AutoFitMode: the enum AutoFitMode (NotDefined, TextShapeAutoFit, NormalAutoFit, NoAutoFit).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum AutoFitMode : sbyte
{
    NotDefined = 0,
    TextShapeAutoFit = 1,
    NormalAutoFit = 2,
    NoAutoFit = 3,
}
