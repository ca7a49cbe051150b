/*
 * Builds two lookup tables in one constructor. DisplayNames sends each of many identifier keys to
 * a shared display name, and TypeByName sends a few of those names back to a single
 * ObjectIdentifier. Keys come either from StringLookup or from the GetId of identifier constants,
 * so both kinds of key live in one string-keyed dictionary. Each instance fills its own pair of
 * dictionaries, and both stay open for callers to read or change afterwards.
 */
using System.Collections.Generic;

internal sealed class ProtocolNameTable
{
	/// <summary>
	/// Entries are written through the indexer, so a key set twice keeps its last value instead of
	/// throwing. The dictionaries already exist here because field initializers run before this
	/// body. The assignments come in runs of keys that share one display name, and a run often
	/// includes the identifier constant whose name it is.
	/// </summary>
	internal ProtocolNameTable()
	{
		this.DisplayNames[StringLookup.Get(-1029505126)] = StringLookup.Get(-1029505139);
		this.DisplayNames[StringLookup.Get(-1029505092)] = StringLookup.Get(-1029505139);
		this.DisplayNames[KeyConstants.Key02.GetId()] = StringLookup.Get(-1029505139);
		// This key stands alone: its display name is shared with no other key in the table.
		this.DisplayNames[KeyConstants.Key01.GetId()] = StringLookup.Get(-1029533185);
		this.DisplayNames[StringLookup.Get(-1029505063)] = StringLookup.Get(-1029535185);
		this.DisplayNames[StringLookup.Get(-1029505077)] = StringLookup.Get(-1029535185);
		// Round trip example: the id of KeyConstants.Key03 maps to the same display name as the
		// string keys around it, and the TypeByName entry for that name further down returns Key03
		// itself.
		this.DisplayNames[KeyConstants.Key03.GetId()] = StringLookup.Get(-1029535185);
		this.DisplayNames[StringLookup.Get(-1029505049)] = StringLookup.Get(-1029535185);
		this.DisplayNames[StringLookup.Get(-1029505256)] = StringLookup.Get(-1029505268);
		this.DisplayNames[StringLookup.Get(-1029505245)] = StringLookup.Get(-1029505268);
		this.DisplayNames[KeyConstants.Key05.GetId()] = StringLookup.Get(-1029505268);
		this.DisplayNames[StringLookup.Get(-1029505215)] = StringLookup.Get(-1029505268);
		this.DisplayNames[StringLookup.Get(-1029505164)] = StringLookup.Get(-1029505169);
		this.DisplayNames[StringLookup.Get(-1029505399)] = StringLookup.Get(-1029505169);
		this.DisplayNames[StringLookup.Get(-1029505373)] = StringLookup.Get(-1029505169);
		this.DisplayNames[StringLookup.Get(-1029505319)] = StringLookup.Get(-1029505169);
		this.DisplayNames[StringLookup.Get(-1029505330)] = StringLookup.Get(-1029505301);
		this.DisplayNames[StringLookup.Get(-1029505529)] = StringLookup.Get(-1029505301);
		this.DisplayNames[StringLookup.Get(-1029505501)] = StringLookup.Get(-1029505301);
		this.DisplayNames[StringLookup.Get(-1029505445)] = StringLookup.Get(-1029505301);
		this.DisplayNames[StringLookup.Get(-1029505422)] = StringLookup.Get(-1029505425);
		this.DisplayNames[StringLookup.Get(-1029505653)] = StringLookup.Get(-1029505425);
		this.DisplayNames[StringLookup.Get(-1029505625)] = StringLookup.Get(-1029505425);
		this.DisplayNames[StringLookup.Get(-1029505569)] = StringLookup.Get(-1029505425);
		this.DisplayNames[StringLookup.Get(-1029505546)] = StringLookup.Get(-1029505558);
		this.DisplayNames[StringLookup.Get(-1029505791)] = StringLookup.Get(-1029505739);
		this.DisplayNames[StringLookup.Get(-1029505752)] = StringLookup.Get(-1029505558);
		this.DisplayNames[KeyConstants.Key06.GetId()] = StringLookup.Get(-1029505558);
		this.DisplayNames[StringLookup.Get(-1029505722)] = StringLookup.Get(-1029505558);
		this.DisplayNames[StringLookup.Get(-1029505667)] = StringLookup.Get(-1029505739);
		this.DisplayNames[KeyConstants.Key07.GetId()] = StringLookup.Get(-1029505739);
		this.DisplayNames[StringLookup.Get(-1029505904)] = StringLookup.Get(-1029505907);
		this.DisplayNames[StringLookup.Get(-1029505879)] = StringLookup.Get(-1029505907);
		this.DisplayNames[StringLookup.Get(-1029505851)] = StringLookup.Get(-1029505907);
		this.DisplayNames[StringLookup.Get(-1029505795)] = StringLookup.Get(-1029505907);
		this.DisplayNames[StringLookup.Get(-1029506028)] = StringLookup.Get(-1029505999);
		this.DisplayNames[StringLookup.Get(-1029506003)] = StringLookup.Get(-1029505999);
		this.DisplayNames[StringLookup.Get(-1029505975)] = StringLookup.Get(-1029505999);
		this.DisplayNames[StringLookup.Get(-1029505951)] = StringLookup.Get(-1029505999);
		this.DisplayNames[StringLookup.Get(-1029506152)] = StringLookup.Get(-1029506164);
		this.DisplayNames[StringLookup.Get(-1029506141)] = StringLookup.Get(-1029506164);
		this.DisplayNames[StringLookup.Get(-1029506090)] = StringLookup.Get(-1029506164);
		this.DisplayNames[StringLookup.Get(-1029506103)] = StringLookup.Get(-1029506164);
		this.DisplayNames[StringLookup.Get(-1029506053)] = StringLookup.Get(-1029506164);
		this.DisplayNames[StringLookup.Get(-1029506065)] = StringLookup.Get(-1029506164);
		// FirstType closes this seven-key group, but the group's display name gets no TypeByName
		// entry, so a reverse lookup of that name finds nothing.
		this.DisplayNames[ExtendedTypes.FirstType.GetId()] = StringLookup.Get(-1029506164);
		this.DisplayNames[StringLookup.Get(-1029506302)] = StringLookup.Get(-1029506245);
		this.DisplayNames[StringLookup.Get(-1029506224)] = StringLookup.Get(-1029506245);
		this.DisplayNames[ExtendedTypes.SecondType.GetId()] = StringLookup.Get(-1029506245);
		// Reverse entries for the groups above. Only five display names get one, each pointing at
		// the constant whose own id sits in that name's group. For example,
		// DisplayNames[KeyConstants.Key05.GetId()] gives a name, and that name here gives Key05
		// again.
		this.TypeByName[StringLookup.Get(-1029535185)] = KeyConstants.Key03;
		this.TypeByName[StringLookup.Get(-1029505268)] = KeyConstants.Key05;
		this.TypeByName[StringLookup.Get(-1029505558)] = KeyConstants.Key06;
		this.TypeByName[StringLookup.Get(-1029505739)] = KeyConstants.Key07;
		this.TypeByName[StringLookup.Get(-1029506245)] = ExtendedTypes.SecondType;
		// The second block is read the same way, with larger runs. Each of the five OidRegistry
		// roots sits in the group whose name maps back to it below.
		this.DisplayNames[StringLookup.Get(-1029506189)] = StringLookup.Get(-1029506201);
		this.DisplayNames[StringLookup.Get(-1029506405)] = StringLookup.Get(-1029506201);
		this.DisplayNames[StringLookup.Get(-1029550101)] = StringLookup.Get(-1029506417);
		this.DisplayNames[StringLookup.Get(-1029506398)] = StringLookup.Get(-1029506417);
		this.DisplayNames[StringLookup.Get(-1029506347)] = StringLookup.Get(-1029506417);
		this.DisplayNames[StringLookup.Get(-1029506361)] = StringLookup.Get(-1029506417);
		this.DisplayNames[StringLookup.Get(-1029506309)] = StringLookup.Get(-1029506417);
		this.DisplayNames[StringLookup.Get(-1029506322)] = StringLookup.Get(-1029506417);
		this.DisplayNames[StringLookup.Get(-1029506558)] = StringLookup.Get(-1029506417);
		this.DisplayNames[OidRegistry.OidRootBA.GetId()] = StringLookup.Get(-1029506417);
		// Variant03 shares the name of OidRootBA, but TypeByName sends that name to OidRootBA
		// alone, so the reverse lookup never returns Variant03.
		this.DisplayNames[ExtendedKeys.Variant03.GetId()] = StringLookup.Get(-1029506417);
		this.DisplayNames[StringLookup.Get(-1029506503)] = StringLookup.Get(-1029506518);
		this.DisplayNames[StringLookup.Get(-1029506493)] = StringLookup.Get(-1029506518);
		this.DisplayNames[StringLookup.Get(-1029506441)] = StringLookup.Get(-1029506518);
		this.DisplayNames[StringLookup.Get(-1029506451)] = StringLookup.Get(-1029506518);
		this.DisplayNames[StringLookup.Get(-1029506686)] = StringLookup.Get(-1029506518);
		this.DisplayNames[StringLookup.Get(-1029506632)] = StringLookup.Get(-1029506518);
		this.DisplayNames[OidRegistry.OidRootBCA.GetId()] = StringLookup.Get(-1029506518);
		this.DisplayNames[StringLookup.Get(-1029506607)] = StringLookup.Get(-1029506622);
		this.DisplayNames[StringLookup.Get(-1029506565)] = StringLookup.Get(-1029506622);
		this.DisplayNames[StringLookup.Get(-1029506577)] = StringLookup.Get(-1029506622);
		this.DisplayNames[StringLookup.Get(-1029506811)] = StringLookup.Get(-1029506622);
		this.DisplayNames[StringLookup.Get(-1029506758)] = StringLookup.Get(-1029506622);
		this.DisplayNames[StringLookup.Get(-1029506736)] = StringLookup.Get(-1029506622);
		this.DisplayNames[OidRegistry.OidRootBCB.GetId()] = StringLookup.Get(-1029506622);
		this.DisplayNames[StringLookup.Get(-1029506743)] = StringLookup.Get(-1029506694);
		this.DisplayNames[StringLookup.Get(-1029506925)] = StringLookup.Get(-1029506694);
		this.DisplayNames[StringLookup.Get(-1029506937)] = StringLookup.Get(-1029506694);
		this.DisplayNames[StringLookup.Get(-1029506883)] = StringLookup.Get(-1029506694);
		this.DisplayNames[StringLookup.Get(-1029506862)] = StringLookup.Get(-1029506694);
		this.DisplayNames[StringLookup.Get(-1029506872)] = StringLookup.Get(-1029506694);
		this.DisplayNames[OidRegistry.OidRootBCC.GetId()] = StringLookup.Get(-1029506694);
		this.DisplayNames[StringLookup.Get(-1029506847)] = StringLookup.Get(-1029507054);
		this.DisplayNames[StringLookup.Get(-1029507061)] = StringLookup.Get(-1029507054);
		this.DisplayNames[StringLookup.Get(-1029507009)] = StringLookup.Get(-1029507054);
		this.DisplayNames[StringLookup.Get(-1029506987)] = StringLookup.Get(-1029507054);
		this.DisplayNames[StringLookup.Get(-1029506998)] = StringLookup.Get(-1029507054);
		this.DisplayNames[StringLookup.Get(-1029506976)] = StringLookup.Get(-1029507054);
		this.DisplayNames[OidRegistry.OidRootBCD.GetId()] = StringLookup.Get(-1029507054);
		// This last group, which includes Variant04, gets no reverse entry.
		this.DisplayNames[StringLookup.Get(-1029511271)] = StringLookup.Get(-1029511281);
		this.DisplayNames[StringLookup.Get(-1029511258)] = StringLookup.Get(-1029511281);
		this.DisplayNames[StringLookup.Get(-1029511231)] = StringLookup.Get(-1029511281);
		this.DisplayNames[ExtendedKeys.Variant04.GetId()] = StringLookup.Get(-1029511281);
		// A name shared by two identifier constants can point back to only one of them, because
		// each dictionary key holds a single value.
		this.TypeByName[StringLookup.Get(-1029506417)] = OidRegistry.OidRootBA;
		this.TypeByName[StringLookup.Get(-1029506518)] = OidRegistry.OidRootBCA;
		this.TypeByName[StringLookup.Get(-1029506622)] = OidRegistry.OidRootBCB;
		this.TypeByName[StringLookup.Get(-1029506694)] = OidRegistry.OidRootBCC;
		this.TypeByName[StringLookup.Get(-1029507054)] = OidRegistry.OidRootBCD;
	}

	/// <summary>
	/// Many keys share one value here, so the map cannot be inverted by itself; that is why
	/// TypeByName is filled entry by entry.
	/// </summary>
	internal Dictionary<string, string> DisplayNames = new Dictionary<string, string>();

	/// <summary>
	/// Holds only the display names added at the end of each block. Lookups for any other name
	/// should go through TryGetValue or ContainsKey.
	/// </summary>
	internal Dictionary<string, ObjectIdentifier> TypeByName = new Dictionary<string, ObjectIdentifier>();
}
