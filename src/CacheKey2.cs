internal sealed partial class CacheKey2 {
    /// <summary>
    /// Part of the key's identity: Equals and GetHashCode both take this flag into account along
    /// with Artifact.
    /// </summary>
    internal bool IsEnabled;
    internal OctetStringValue Artifact;

    internal CacheKey2(bool isEnabled, OctetStringValue artifact) {
        IsEnabled = isEnabled;
        Artifact = artifact;
    }

    /// <summary>
    /// Uses the artifact's hash and complements it when the key is disabled. For example, an
    /// artifact hash of 5 gives 5 when enabled and ~5 = -6 when disabled, so keys that differ only
    /// in the flag usually fall into different buckets.
    /// </summary>
    public override int GetHashCode() {
        int hash = GetArtifact().GetHash();
        if (!GetIsEnabled()) {
            return ~hash;
        }
        return hash;
    }

    /// <summary>
    /// Two keys are equal only when their artifacts are equal and their flags match; null or an
    /// object of another type gives false.
    /// </summary>
    public override bool Equals(object obj) {
        CacheKey2 other = obj as CacheKey2;
        if (other == null) {
            return false;
        }
        return GetArtifact().Equals(other.GetArtifact()) && GetIsEnabled() == other.GetIsEnabled();
    }

    internal OctetStringValue GetArtifact() {
        return Artifact;
    }

    internal bool GetIsEnabled() {
        return IsEnabled;
    }
}
