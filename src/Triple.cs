internal sealed class Triple : IdentifiedValue {
    private ObjectIdentifier first;
    private ObjectIdentifier second;
    private ObjectIdentifier third;

    /// <summary>
    /// Only the first two identifiers are required and each null one throws NullReferenceException;
    /// the third may be null and is stored as given.
    /// </summary>
    public Triple(ObjectIdentifier first, ObjectIdentifier second, ObjectIdentifier third) {
        if (first == null) {
            throw new System.NullReferenceException(StringLookup.Get(-1029550441));
        }
        if (second == null) {
            throw new System.NullReferenceException(StringLookup.Get(-1029550457));
        }
        this.first = first;
        this.second = second;
        this.third = third;
    }

    /// <summary>
    /// SEQUENCE { first, second, third OPTIONAL }.
    /// </summary>
    public override Asn1ValueBase Identity() {
        return NodeList.Of(first, second, third);
    }
}
