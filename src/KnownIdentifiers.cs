/// <summary>
/// Static identifiers created when the type is first used, each validated by the ObjectIdentifier
/// string constructor, so a malformed string would make the type fail to initialize. Static
/// initializers run in textual order, so RootIdentifier must come before RootChildIdentifier and
/// ParentIdentifier, and ParentIdentifier before its two children. Concat joins each base's id,
/// which ToString returns, with a suffix. RootChildIdentifier and ParentAltIdentifier add the same
/// suffix to different bases. DefaultIdentifier and PreferredIdentifier are the same instances as
/// ParentAltIdentifier and ParentChildIdentifier, not new objects.
/// </summary>
internal abstract class KnownIdentifiers
{
	internal static readonly ObjectIdentifier FirstIdentifier = new ObjectIdentifier(StringLookup.Get(-1029509561));

	internal static readonly ObjectIdentifier SecondIdentifier = new ObjectIdentifier(StringLookup.Get(-1029509622));

	internal static readonly ObjectIdentifier ThirdIdentifier = new ObjectIdentifier(StringLookup.Get(-1029509743));

	internal static readonly ObjectIdentifier FourthIdentifier = new ObjectIdentifier(StringLookup.Get(-1029509729));

	internal static readonly ObjectIdentifier FifthIdentifier = new ObjectIdentifier(StringLookup.Get(-1029509576));

	internal static readonly ObjectIdentifier SixthIdentifier = new ObjectIdentifier(StringLookup.Get(-1029509591));

	internal static readonly ObjectIdentifier SeventhIdentifier = new ObjectIdentifier(StringLookup.Get(-1029510814));

	internal static readonly ObjectIdentifier EighthIdentifier = new ObjectIdentifier(StringLookup.Get(-1029511021));

	internal static readonly ObjectIdentifier NinthIdentifier = new ObjectIdentifier(StringLookup.Get(-1029530818));

	internal static readonly ObjectIdentifier TenthIdentifier = new ObjectIdentifier(StringLookup.Get(-1029530956));

	internal static readonly ObjectIdentifier EleventhIdentifier = new ObjectIdentifier(StringLookup.Get(-1029533616));

	internal static readonly ObjectIdentifier TwelfthIdentifier = new ObjectIdentifier(StringLookup.Get(-1029511040));

	internal static readonly ObjectIdentifier RootIdentifier = new ObjectIdentifier(StringLookup.Get(-1029510992));

	internal static readonly ObjectIdentifier RootChildIdentifier = new ObjectIdentifier(string.Concat(KnownIdentifiers.RootIdentifier, StringLookup.Get(-1029554144)));

	internal static readonly ObjectIdentifier ParentIdentifier = new ObjectIdentifier(string.Concat(KnownIdentifiers.RootIdentifier, StringLookup.Get(-1029511004)));

	internal static readonly ObjectIdentifier ParentChildIdentifier = new ObjectIdentifier(string.Concat(KnownIdentifiers.ParentIdentifier, StringLookup.Get(-1029554133)));

	internal static readonly ObjectIdentifier ParentAltIdentifier = new ObjectIdentifier(string.Concat(KnownIdentifiers.ParentIdentifier, StringLookup.Get(-1029554144)));

	internal static readonly ObjectIdentifier DefaultIdentifier = KnownIdentifiers.ParentAltIdentifier;

	internal static readonly ObjectIdentifier PreferredIdentifier = KnownIdentifiers.ParentChildIdentifier;
}
