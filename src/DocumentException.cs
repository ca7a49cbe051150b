/*
 * Exception that carries an integer code and a detail string beside the message and inner
 * exception, stored through SetCode and SetDetail.
 */
using System;

internal sealed partial class DocumentException : Exception
{
    private int code;

    private string detail;

    public DocumentException(string message, int code, string detail, Exception innerException)
        : base(message, innerException)
    {
        this.SetCode(code);
        this.SetDetail(detail);
    }

    internal void SetCode(int value)
    {
        this.code = value;
    }

    internal void SetDetail(string value)
    {
        this.detail = value;
    }

    /// <summary>
    /// The exception to keep as the cause of an engine failure: single-item aggregates (from
    /// tasks) are unwrapped to the exception they carry.
    /// </summary>
    internal static Exception Unwrap(Exception ex)
    {
        while (ex is AggregateException aggregate && aggregate.InnerExceptions.Count == 1)
        {
            ex = aggregate.InnerExceptions[0];
        }
        return ex;
    }
}
