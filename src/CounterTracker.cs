/*
 * CounterTracker: the class CounterTracker.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
internal sealed class CounterTracker
{
    /// <summary>
    /// Entry is a private nested class, so only CounterTracker's own members can create or read it.
    /// </summary>
    private sealed class Entry
    {
        private int count;
        private bool enabled;
    }
}
