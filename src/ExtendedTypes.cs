/*
 * ExtendedTypes: identifiers that ChannelBootstrap (digest name to identifier) and
 * ProtocolNameTable (identifier to display name and back) register. Their own texts are defined
 * nowhere in this code, so each is the placeholder of the name it is registered under: distinct
 * opaque identifiers that work as keys of those tables but have no DER form.
 */

/// <summary>
/// Shared identifier constants, reached through the type name.
/// </summary>
internal abstract class ExtendedTypes
{
	/// <summary>
	/// The identifiers of the three digest names ChannelBootstrap and ArchiveCipher share, and of
	/// the last digest name in ChannelBootstrap's table.
	/// </summary>
	internal static readonly ObjectIdentifier aarb = new ObjectIdentifier(StringLookup.sfz(-1029531128));

	internal static readonly ObjectIdentifier aarc = new ObjectIdentifier(StringLookup.sfz(-1029531082));

	internal static readonly ObjectIdentifier aard = new ObjectIdentifier(StringLookup.sfz(-1029531100));

	internal static readonly ObjectIdentifier aarj = new ObjectIdentifier(StringLookup.sfz(-1029530967));

	/// <summary>
	/// The identifiers that close two groups of ProtocolNameTable, under their group's display name.
	/// </summary>
	internal static readonly ObjectIdentifier FirstType = new ObjectIdentifier(StringLookup.Get(-1029506164));

	internal static readonly ObjectIdentifier SecondType = new ObjectIdentifier(StringLookup.Get(-1029506245));
}
