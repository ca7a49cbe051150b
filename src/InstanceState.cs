/*
 * InstanceState: the enum InstanceState (Instantiated, Live).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal enum InstanceState : int
{
    Instantiated = 0,
    Live = 1,
}
