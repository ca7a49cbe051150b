/// <summary>
/// Pairs a KeyMaterial with a SecureRandom and keeps both unchanged as read-only fields.
/// </summary>
internal sealed class CompositeSource : KeyMaterial
{
    private readonly KeyMaterial key;
    private readonly SecureRandom random;
    internal CompositeSource(KeyMaterial keyMaterial, SecureRandom secureRandom)
    {
        key = keyMaterial;
        random = secureRandom;
    }
}
