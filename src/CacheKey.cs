/// <summary>
/// Pairs a NormalizedString key with a NodeValue and compares two pairs by key equality plus the
/// identity of the value. The overload taking object returns false for null or any argument that is
/// not a CacheKey, and Equals goes through that overload. Empty has both fields null.
/// </summary>
internal struct CacheKey
{
    public NormalizedString Key;

    public NodeValue Value;

    public CacheKey(NormalizedString key, NodeValue value)
    {
        Key = key;
        Value = value;
    }
    public static readonly CacheKey Empty = new CacheKey(null, null);
    public static bool operator ==(CacheKey left, object right)
    {
        bool result = false;
        if (right == null || !(right is CacheKey))
        {
            result = false;
        }
        else
        {
            CacheKey other = (CacheKey)right;
            // The object casts make this a reference comparison, so only the same NodeValue
            // instance matches, whatever NodeValue's own equality would say.
            result = (other.Key == left.Key) && left.Value == other.Value;
        }
        return result;
    }
    public static bool operator !=(CacheKey left, object right)
    {
        return !(left == right);
    }
    public static bool operator ==(CacheKey left, CacheKey right)
    {
        if (right.Key == left.Key)
        {
            return left.Value == right.Value;
        }
        return false;
    }
    public static bool operator !=(CacheKey left, CacheKey right)
    {
        return !(left == right);
    }
    public override bool Equals(object obj)
    {
        return this == obj;
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
}
