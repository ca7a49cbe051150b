/*
 * Base of the output sinks a document is written to (StreamSink); handed to the handlers that run
 * around writing.
 */

/// <summary>
/// Base of the output sinks a document is written to.
/// </summary>
internal abstract class StreamBase
{
}
