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

	/// <summary>
	/// The identifiers HandlerRegistry2 registers its handlers under. Their own texts are defined
	/// nowhere, so each is the placeholder of the name it is registered with (one distinct opaque
	/// identifier per handler, the name's hidden-string key).
	/// </summary>
	internal static readonly ObjectIdentifier AlphaId = new ObjectIdentifier(StringLookup.Get(-1029508346));

	internal static readonly ObjectIdentifier NovemberId = new ObjectIdentifier(StringLookup.Get(-1029508298));

	internal static readonly ObjectIdentifier XrayId = new ObjectIdentifier(StringLookup.Get(-1029508314));

	internal static readonly ObjectIdentifier FoxtrotId = new ObjectIdentifier(StringLookup.Get(-1029508266));

	internal static readonly ObjectIdentifier QuebecId = new ObjectIdentifier(StringLookup.Get(-1029508282));

	internal static readonly ObjectIdentifier FernId = new ObjectIdentifier(StringLookup.Get(-1029508234));

	internal static readonly ObjectIdentifier VictorId = new ObjectIdentifier(StringLookup.Get(-1029508250));

	internal static readonly ObjectIdentifier BravoId = new ObjectIdentifier(StringLookup.Get(-1029508458));

	internal static readonly ObjectIdentifier OscarId = new ObjectIdentifier(StringLookup.Get(-1029508474));

	internal static readonly ObjectIdentifier YankeeId = new ObjectIdentifier(StringLookup.Get(-1029508426));

	internal static readonly ObjectIdentifier GolfId = new ObjectIdentifier(StringLookup.Get(-1029508442));

	internal static readonly ObjectIdentifier KiloId = new ObjectIdentifier(StringLookup.Get(-1029508394));

	internal static readonly ObjectIdentifier CharlieId = new ObjectIdentifier(StringLookup.Get(-1029508410));

	internal static readonly ObjectIdentifier PapaId = new ObjectIdentifier(StringLookup.Get(-1029508362));

	internal static readonly ObjectIdentifier EmberId = new ObjectIdentifier(StringLookup.Get(-1029508378));

	internal static readonly ObjectIdentifier CobaltId = new ObjectIdentifier(StringLookup.Get(-1029508586));

	internal static readonly ObjectIdentifier SierraId = new ObjectIdentifier(StringLookup.Get(-1029508602));

	internal static readonly ObjectIdentifier JulietId = new ObjectIdentifier(StringLookup.Get(-1029508554));

	internal static readonly ObjectIdentifier DeltaId = new ObjectIdentifier(StringLookup.Get(-1029508570));

	internal static readonly ObjectIdentifier AmberId = new ObjectIdentifier(StringLookup.Get(-1029508522));

	internal static readonly ObjectIdentifier IndiaId = new ObjectIdentifier(StringLookup.Get(-1029508538));

	internal static readonly ObjectIdentifier MikeId = new ObjectIdentifier(StringLookup.Get(-1029508490));

	internal static readonly ObjectIdentifier DuneId = new ObjectIdentifier(StringLookup.Get(-1029508506));

	internal static readonly ObjectIdentifier TangoId = new ObjectIdentifier(StringLookup.Get(-1029508714));

	internal static readonly ObjectIdentifier UniformId = new ObjectIdentifier(StringLookup.Get(-1029508730));

	internal static readonly ObjectIdentifier ZuluId = new ObjectIdentifier(StringLookup.Get(-1029508682));

	internal static readonly ObjectIdentifier HotelId = new ObjectIdentifier(StringLookup.Get(-1029508698));

	internal static readonly ObjectIdentifier LimaId = new ObjectIdentifier(StringLookup.Get(-1029508650));

	internal static readonly ObjectIdentifier EchoId = new ObjectIdentifier(StringLookup.Get(-1029508666));

	internal static readonly ObjectIdentifier RomeoId = new ObjectIdentifier(StringLookup.Get(-1029508618));

	internal static readonly ObjectIdentifier GarnetId = new ObjectIdentifier(StringLookup.Get(-1029508634));

	internal static readonly ObjectIdentifier WhiskeyId = new ObjectIdentifier(StringLookup.Get(-1029508842));

	internal static readonly ObjectIdentifier BrassId = new ObjectIdentifier(StringLookup.Get(-1029508858));
}
