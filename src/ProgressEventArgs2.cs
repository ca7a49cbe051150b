/*
 * ProgressEventArgs2: the class ProgressEventArgs2 (EventArgs).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
using System;

internal sealed class ProgressEventArgs2 : EventArgs
{
    private int progress;
}
