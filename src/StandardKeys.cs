/// <summary>
/// Shared object identifiers built once, when the class is first used. There are two base keys, and
/// six more keys that each append a fixed suffix to PrimaryKey's text.
/// </summary>
internal abstract class StandardKeys
{
	public static readonly ObjectIdentifier PrimaryKey = new ObjectIdentifier(StringLookup.Get(-1029561347));

	public static readonly ObjectIdentifier SecondaryKey = new ObjectIdentifier(StringLookup.Get(-1029535858));

	/// <summary>
	/// Static fields initialise in textual order, so PrimaryKey must stay declared above this line.
	/// If it moved below, the ?. would yield null and the key would be the suffix alone.
	/// </summary>
	public static readonly ObjectIdentifier TertiaryKey = new ObjectIdentifier(PrimaryKey?.ToString() + StringLookup.Get(-1029554133));

	public static readonly ObjectIdentifier QuaternaryKey = new ObjectIdentifier(PrimaryKey?.ToString() + StringLookup.Get(-1029554111));

	public static readonly ObjectIdentifier QuinaryKey = new ObjectIdentifier(PrimaryKey?.ToString() + StringLookup.Get(-1029554104));

	public static readonly ObjectIdentifier SenaryKey = new ObjectIdentifier(PrimaryKey?.ToString() + StringLookup.Get(-1029554061));

	public static readonly ObjectIdentifier SeptenaryKey = new ObjectIdentifier(PrimaryKey?.ToString() + StringLookup.Get(-1029554054));

	public static readonly ObjectIdentifier OctonaryKey = new ObjectIdentifier(PrimaryKey?.ToString() + StringLookup.Get(-1029554075));
}
