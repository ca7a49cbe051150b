/*
 * Encoded value that carries an integer tag, an explicit flag and an inner IdentifiedValue. The
 * two-argument constructor marks the tag explicit.
 */
#pragma warning disable CS1591


internal class TaggedObject : EncodedValue2, IVersionedItem, IStyleSource
{
    internal int Tag;
    internal bool IsExplicit;
    internal IdentifiedValue Value;
    protected TaggedObject(int i, IdentifiedValue object0) : this(true, i, object0)
    {
    }
    protected TaggedObject(bool bool0, int i, IdentifiedValue object0) : base()
    {
        IsExplicit = bool0;
        Tag = i;
        Value = object0;
    }
    public override string ToString()
    {
        // Joins two looked-up strings with the tag number and the inner value's text. A null inner
        // value adds nothing, because concatenating a null string gives an empty piece.
        string s0 = StringLookup.Get(-1029434824);
        string value = Tag.ToString();
        string s1 = StringLookup.Get(-1029434848);
        IdentifiedValue key = this.Value;
        string value0 = key != null ? key.ToString() : null;
        return s0 + value + s1 + value0;
    }
}
