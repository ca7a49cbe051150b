/*
 * ParagraphAlignment: the enum ParagraphAlignment (None, Left, Center, Right, Justify, Distributed, ...).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum ParagraphAlignment : sbyte
{
    None = 0,
    Left = 1,
    Center = 2,
    Right = 3,
    Justify = 4,
    Distributed = 5,
    JustifyLow = 6,
    ThaiDistributed = 7,
}
