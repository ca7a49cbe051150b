/*
 * Result provider that keeps the SourceReader passed to its constructor.
 */
#pragma warning disable CS1591

internal sealed class ValueWrapper : ResultProviderBase
{
    private SourceReader reader;
    public ValueWrapper(SourceReader sourceReader)
    {
        reader = sourceReader;
    }
}
