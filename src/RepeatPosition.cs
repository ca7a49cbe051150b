/*
 * RepeatPosition: the enum RepeatPosition (After, Before, Repeat).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum RepeatPosition : int
{
    After = 0,
    Before = 1,
    Repeat = 2,
}
