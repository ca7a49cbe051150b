/*
 * IEquationSinkList: the interface IEquationSinkList (IListener, IEquationContext).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Sinks can be reached by index through the indexer, or by colour scheme with or without an index.
/// </summary>
internal interface IEquationSinkList : IListener, IEquationContext
{
    IEquationSink this[int index]
    {
        get;
    }
    IEquationSink GetSink(int index, EquationNodeKind scheme);
    IEquationSink GetSink(EquationNodeKind scheme);
}
