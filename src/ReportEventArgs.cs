/*
 * Event arguments that carry one StreamBase. The constructor rejects a null source with
 * ArgumentNullException.
 */
using System;

internal sealed class ReportEventArgs : EventArgs
{
    private StreamBase stream;
    public ReportEventArgs(StreamBase source)
    {
        if (source == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029568109));
        }
        stream = source;
    }
}
