/// <summary>
/// Holds an OutputSink and ConnectionSettings2 for a bit writer, with an open flag that starts
/// false.
/// </summary>
internal sealed class NodeCursor : IBitWriter
{
    private readonly ConnectionSettings2 settings;
    private readonly OutputSink sink;
    private bool isOpen;
    internal NodeCursor(OutputSink outputSink, ConnectionSettings2 connectionSettings)
    {
        settings = connectionSettings;
        sink = outputSink;
    }
}
