/*
 * Exception that carries an integer code and a detail string beside the message and inner
 * exception, both stored through zfo.
 */
using System;

internal sealed partial class DocumentException : Exception
{
    private int code;

    private string detail;

    public DocumentException(string message, int code, string detail, Exception innerException)
        : base(message, innerException)
    {
        this.zfo(code);
        this.zfo(detail);
    }

    internal void zfo(int value)
    {
        this.code = value;
    }

    internal void zfo(string value)
    {
        this.detail = value;
    }

    /// <summary>
    /// The exception to keep as the cause of an engine failure: single-item aggregates (from
    /// tasks) are unwrapped to the exception they carry.
    /// </summary>
    internal static Exception zfo(Exception ex)
    {
        while (ex is AggregateException aggregate && aggregate.InnerExceptions.Count == 1)
        {
            ex = aggregate.InnerExceptions[0];
        }
        return ex;
    }
}
