/*
 * Encoded value that carries an integer tag, an explicit flag and an inner IdentifiedValue. The
 * two-argument constructor marks the tag explicit.
 */
#pragma warning disable CS1591


internal class TaggedObject : Asn1ValueBase, IVersionedItem, IAsn1Convertible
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
    /// <summary>
    /// The tag number.
    /// </summary>
    public int GetVersion()
    {
        return Tag;
    }

    /// <summary>
    /// The value inside the tag (for an implicit tag, the contents as they were read).
    /// </summary>
    internal IdentifiedValue ToEncodedValue()
    {
        return Value;
    }

    /// <summary>
    /// The inner value read as the universal type with the given tag number (SEQUENCE, SET or
    /// OCTET STRING), or as it stands when explicit.
    /// </summary>
    public IAsn1Convertible WithVersion(int version, bool copy)
    {
        if (copy)
        {
            return Value;
        }
        switch ((ValueKind)version)
        {
            case ValueKind.Sequence:
                // Read implicitly, the tag's elements are the sequence's.
                return IsExplicit ? NodeList.Of(Value) : NodeList.GetInstance(Value);
            case ValueKind.Set:
                return Asn1Set.GetInstance(this, false);
            case ValueKind.OctetString:
                return OctetStringValue.FromObject(this, false);
            default:
                throw new System.ArgumentException(StringLookup.Get(-1029434824));
        }
    }

    internal static TaggedObject GetInstance(object obj)
    {
        if (obj == null || obj is TaggedObject)
        {
            return (TaggedObject)obj;
        }
        throw new System.ArgumentException(StringLookup.Get(-1029434824));
    }

    /// <summary>
    /// Explicit: a context tag around the inner value's whole encoding. Implicit: the inner
    /// value's encoding with its identifier replaced by the context tag.
    /// </summary>
    internal override void WriteTo(Asn1Writer output)
    {
        byte[] inner = Value.Identity().GetEncoded();
        if (IsExplicit)
        {
            WriteElement(output, 0xA0, Tag, inner);
            return;
        }
        int start = 1;
        while ((inner[0] & 0x1F) == 0x1F && (inner[start] & 0x80) != 0)
        {
            start++;
        }
        if ((inner[0] & 0x1F) == 0x1F)
        {
            start++;
        }
        int length = inner[start++];
        if (length > 0x80)
        {
            start += length & 0x7F;
        }
        byte[] contents = new byte[inner.Length - start];
        System.Array.Copy(inner, start, contents, 0, contents.Length);
        WriteElement(output, 0x80 | (inner[0] & 0x20), Tag, contents);
    }

    protected override bool IsEqualTo(Asn1ValueBase other)
    {
        TaggedObject tagged = (TaggedObject)other;
        return Tag == tagged.Tag && IsExplicit == tagged.IsExplicit && Equals(Value, tagged.Value);
    }

    public override int GetKind()
    {
        return Tag;
    }
}
