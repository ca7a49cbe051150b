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
}
