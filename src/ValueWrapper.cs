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

    /// <summary>
    /// The extensions of the held value: its sequence's last element when that is a tagged
    /// (explicitly tagged) value, as optional extensions are; null when it has none.
    /// </summary>
    protected override X509Extensions CreateProvider()
    {
        NodeList sequence = reader.Identity() as NodeList;
        if (sequence == null || sequence.Count() == 0)
        {
            return null;
        }
        TaggedObject tagged = sequence[sequence.Count() - 1] as TaggedObject;
        return tagged == null ? null : X509Extensions.FromTagged(tagged, true);
    }
}
