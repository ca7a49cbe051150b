/// <summary>
/// Identifiers arranged as a tree, where each key's text is a parent key's text with a suffix
/// appended, starting from Variant01.
/// </summary>
internal sealed class ExtendedKeys
{
	public static readonly ObjectIdentifier Variant01 = new ObjectIdentifier(StringLookup.Get(-1029554170));

	/// <summary>
	/// Every parent is declared above its children. Because static fields initialise in textual
	/// order, reordering them would make ?. yield null and silently drop the parent's text from the
	/// child key.
	/// </summary>
	public static readonly ObjectIdentifier Variant02 = new ObjectIdentifier(Variant01?.ToString() + StringLookup.Get(-1029554121));

	/// <summary>
	/// Variant02 and Variant05 extend Variant01, while Variant03 and Variant04 extend Variant02.
	/// </summary>
	public static readonly ObjectIdentifier Variant03 = new ObjectIdentifier(Variant02?.ToString() + StringLookup.Get(-1029554144));

	public static readonly ObjectIdentifier Variant04 = new ObjectIdentifier(Variant02?.ToString() + StringLookup.Get(-1029554133));

	public static readonly ObjectIdentifier Variant05 = new ObjectIdentifier(Variant01?.ToString() + StringLookup.Get(-1029554094));

	/// <summary>
	/// Variant06, Variant07 and Variant08 form a chain, and each adds the same suffix lookup to the
	/// one before it.
	/// </summary>
	public static readonly ObjectIdentifier Variant06 = new ObjectIdentifier(Variant05?.ToString() + StringLookup.Get(-1029554144));

	public static readonly ObjectIdentifier Variant07 = new ObjectIdentifier(Variant06?.ToString() + StringLookup.Get(-1029554144));

	public static readonly ObjectIdentifier Variant08 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554144));

	/// <summary>
	/// Variant09 through Variant21 all extend Variant07. Variant09 to Variant14 reuse the suffix
	/// lookups of StandardKeys TertiaryKey to OctonaryKey, but on Variant07 instead of PrimaryKey.
	/// </summary>
	public static readonly ObjectIdentifier Variant09 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554133));

	public static readonly ObjectIdentifier Variant10 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554111));

	public static readonly ObjectIdentifier Variant11 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554104));

	public static readonly ObjectIdentifier Variant12 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554061));

	public static readonly ObjectIdentifier Variant13 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554054));

	public static readonly ObjectIdentifier Variant14 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554075));

	public static readonly ObjectIdentifier Variant15 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029554068));

	public static readonly ObjectIdentifier Variant16 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029550185));

	public static readonly ObjectIdentifier Variant17 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029550178));

	public static readonly ObjectIdentifier Variant18 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029550200));

	public static readonly ObjectIdentifier Variant19 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029550158));

	public static readonly ObjectIdentifier Variant20 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029550148));

	public static readonly ObjectIdentifier Variant21 = new ObjectIdentifier(Variant07?.ToString() + StringLookup.Get(-1029550170));
}
