/*
 * Builds, for each instance, a lookup from string keys to four-slot string lists. Every key and
 * every filled slot comes from StringLookup.sfz called with a fixed integer argument, and slots a
 * row leaves unfilled hold string.Empty rather than null. Two sentinel rows, keyed by defaultKey
 * and defaultValue, map each of those strings to four copies of itself. A few static integer
 * levels and the two sentinel strings sit beside the table as shared, writable settings.
 */
using System.Collections.Generic;

#pragma warning disable
/// <summary>
/// All the work happens in the resourceMap field initializer, which runs on every construction. One
/// instance costs 318 sfz calls (76 keys plus 242 slot values) and 78 Dictionary.Add calls, so
/// building tables repeatedly repeats that cost. Because the initializer uses Add, two rows
/// resolving to the same key make construction throw ArgumentException, and no table is returned.
/// Each instance owns its dictionary and lists, so editing the rows of one instance leaves every
/// other instance unchanged. The class declares no methods, so all access goes through the
/// resourceMap field and the statics.
/// </summary>
internal sealed class ResourceTable
{
	/// <summary>
	/// A static field that is neither const nor readonly, so any code in the assembly can reassign
	/// it and every later read sees the new value. Callers read it at run time rather than having
	/// it copied in at compile time as a const would be. It starts at 255, and nothing in the
	/// table's construction depends on it.
	/// </summary>
	internal static int maxLevel = 255;

	/// <summary>
	/// Two rows fill only slot 0, twenty-eight fill slots 0 and 3 and leave 1 and 2 empty,
	/// forty-six fill all four, and the two sentinel rows repeat their key. Keys compare with the
	/// default ordinal, case-sensitive string comparer. Worked lookups: resourceMap[defaultKey][2]
	/// returns defaultKey, and on a row filling only slots 0 and 3, index 1 gives string.Empty. An
	/// absent key makes the indexer throw KeyNotFoundException, while TryGetValue returns false,
	/// and index 4 on any row throws ArgumentOutOfRangeException. The field is readonly, but the
	/// dictionary and lists remain mutable.
	/// </summary>
	internal readonly Dictionary<string, List<string>> resourceMap = new Dictionary<string, List<string>>
	{
		{
			StringLookup.sfz(-1029647224),
			new List<string> { StringLookup.sfz(-1029647181), string.Empty, string.Empty, string.Empty }
		},
		{
			StringLookup.sfz(-1029647174),
			new List<string> { StringLookup.sfz(-1029647195), string.Empty, string.Empty, StringLookup.sfz(-1029647188) }
		},
		{
			StringLookup.sfz(-1029647145),
			new List<string> { StringLookup.sfz(-1029647138), string.Empty, string.Empty, StringLookup.sfz(-1029647159) }
		},
		{
			StringLookup.sfz(-1029647120),
			new List<string> { StringLookup.sfz(-1029647109), string.Empty, string.Empty, StringLookup.sfz(-1029647134) }
		},
		{
			StringLookup.sfz(-1029647123),
			new List<string> { StringLookup.sfz(-1029647340), string.Empty, string.Empty, StringLookup.sfz(-1029647329) }
		},
		{
			StringLookup.sfz(-1029647354),
			new List<string> { StringLookup.sfz(-1029647311), StringLookup.sfz(-1029647304), StringLookup.sfz(-1029647325), StringLookup.sfz(-1029647318) }
		},
		{
			StringLookup.sfz(-1029647275),
			new List<string> { StringLookup.sfz(-1029647268), string.Empty, string.Empty, StringLookup.sfz(-1029647289) }
		},
		{
			StringLookup.sfz(-1029647282),
			new List<string> { StringLookup.sfz(-1029647239), StringLookup.sfz(-1029647264), StringLookup.sfz(-1029647253), StringLookup.sfz(-1029647470) }
		},
		{
			StringLookup.sfz(-1029647459),
			new List<string> { StringLookup.sfz(-1029647484), string.Empty, string.Empty, StringLookup.sfz(-1029647473) }
		},
		{
			StringLookup.sfz(-1029647434),
			new List<string> { StringLookup.sfz(-1029647455), StringLookup.sfz(-1029647448), StringLookup.sfz(-1029647405), StringLookup.sfz(-1029647398) }
		},
		{
			StringLookup.sfz(-1029647419),
			new List<string> { StringLookup.sfz(-1029647412), StringLookup.sfz(-1029647369), StringLookup.sfz(-1029647362), StringLookup.sfz(-1029647383) }
		},
		{
			StringLookup.sfz(-1029647600),
			new List<string> { StringLookup.sfz(-1029647589), StringLookup.sfz(-1029647614), StringLookup.sfz(-1029647603), StringLookup.sfz(-1029647564) }
		},
		{
			StringLookup.sfz(-1029647553),
			new List<string> { StringLookup.sfz(-1029647578), StringLookup.sfz(-1029647535), StringLookup.sfz(-1029647528), StringLookup.sfz(-1029647549) }
		},
		{
			StringLookup.sfz(-1029647542),
			new List<string> { StringLookup.sfz(-1029647499), StringLookup.sfz(-1029647492), StringLookup.sfz(-1029647513), StringLookup.sfz(-1029647506) }
		},
		{
			StringLookup.sfz(-1029647719),
			new List<string> { StringLookup.sfz(-1029647744), string.Empty, string.Empty, StringLookup.sfz(-1029647733) }
		},
		{
			StringLookup.sfz(-1029647694),
			new List<string> { StringLookup.sfz(-1029647683), string.Empty, string.Empty, StringLookup.sfz(-1029647708) }
		},
		{
			StringLookup.sfz(-1029647697),
			new List<string> { StringLookup.sfz(-1029647658), string.Empty, string.Empty, StringLookup.sfz(-1029647679) }
		},
		{
			StringLookup.sfz(-1029647672),
			new List<string> { StringLookup.sfz(-1029647629), string.Empty, string.Empty, StringLookup.sfz(-1029647622) }
		},
		{
			StringLookup.sfz(-1029647643),
			new List<string> { StringLookup.sfz(-1029647636), StringLookup.sfz(-1029647849), StringLookup.sfz(-1029647842), StringLookup.sfz(-1029647863) }
		},
		{
			StringLookup.sfz(-1029647824),
			new List<string> { StringLookup.sfz(-1029647813), StringLookup.sfz(-1029647838), StringLookup.sfz(-1029647827), StringLookup.sfz(-1029647788) }
		},
		{
			StringLookup.sfz(-1029647777),
			new List<string> { StringLookup.sfz(-1029647802), StringLookup.sfz(-1029647759), StringLookup.sfz(-1029647752), StringLookup.sfz(-1029647773) }
		},
		{
			StringLookup.sfz(-1029647766),
			new List<string> { StringLookup.sfz(-1029647979), StringLookup.sfz(-1029647972), StringLookup.sfz(-1029647993), StringLookup.sfz(-1029647986) }
		},
		{
			StringLookup.sfz(-1029647943),
			new List<string> { StringLookup.sfz(-1029647968), StringLookup.sfz(-1029647957), StringLookup.sfz(-1029647918), StringLookup.sfz(-1029647907) }
		},
		{
			StringLookup.sfz(-1029647932),
			new List<string> { StringLookup.sfz(-1029647921), StringLookup.sfz(-1029647882), StringLookup.sfz(-1029647903), StringLookup.sfz(-1029647896) }
		},
		{
			StringLookup.sfz(-1029648109),
			new List<string> { StringLookup.sfz(-1029648102), StringLookup.sfz(-1029648123), StringLookup.sfz(-1029648116), StringLookup.sfz(-1029648073) }
		},
		{
			StringLookup.sfz(-1029648066),
			new List<string> { StringLookup.sfz(-1029648087), StringLookup.sfz(-1029648048), StringLookup.sfz(-1029648037), StringLookup.sfz(-1029648062) }
		},
		{
			defaultKey,
			new List<string> { defaultKey, defaultKey, defaultKey, defaultKey }
		},
		{
			StringLookup.sfz(-1029648051),
			new List<string> { StringLookup.sfz(-1029648012), StringLookup.sfz(-1029648001), StringLookup.sfz(-1029648026), StringLookup.sfz(-1029648239) }
		},
		{
			StringLookup.sfz(-1029648232),
			new List<string> { StringLookup.sfz(-1029648253), StringLookup.sfz(-1029648246), StringLookup.sfz(-1029648203), StringLookup.sfz(-1029648196) }
		},
		{
			StringLookup.sfz(-1029648217),
			new List<string> { StringLookup.sfz(-1029648210), StringLookup.sfz(-1029648167), StringLookup.sfz(-1029648192), StringLookup.sfz(-1029648181) }
		},
		{
			StringLookup.sfz(-1029648142),
			new List<string> { StringLookup.sfz(-1029648131), StringLookup.sfz(-1029648156), StringLookup.sfz(-1029648145), StringLookup.sfz(-1029648362) }
		},
		{
			StringLookup.sfz(-1029648383),
			new List<string> { StringLookup.sfz(-1029648376), StringLookup.sfz(-1029648333), StringLookup.sfz(-1029648326), StringLookup.sfz(-1029648347) }
		},
		{
			StringLookup.sfz(-1029648340),
			new List<string> { StringLookup.sfz(-1029648297), StringLookup.sfz(-1029648290), StringLookup.sfz(-1029648311), StringLookup.sfz(-1029648272) }
		},
		{
			StringLookup.sfz(-1029648261),
			new List<string> { StringLookup.sfz(-1029648286), StringLookup.sfz(-1029648275), StringLookup.sfz(-1029644396), StringLookup.sfz(-1029644385) }
		},
		{
			StringLookup.sfz(-1029644410),
			new List<string> { StringLookup.sfz(-1029644367), string.Empty, string.Empty, StringLookup.sfz(-1029644360) }
		},
		{
			StringLookup.sfz(-1029644381),
			new List<string> { StringLookup.sfz(-1029644374), StringLookup.sfz(-1029644331), StringLookup.sfz(-1029644324), StringLookup.sfz(-1029644345) }
		},
		{
			StringLookup.sfz(-1029644338),
			new List<string> { StringLookup.sfz(-1029644295), StringLookup.sfz(-1029644320), StringLookup.sfz(-1029644309), StringLookup.sfz(-1029644526) }
		},
		{
			StringLookup.sfz(-1029644515),
			new List<string> { StringLookup.sfz(-1029644540), string.Empty, string.Empty, StringLookup.sfz(-1029644529) }
		},
		{
			StringLookup.sfz(-1029644490),
			new List<string> { StringLookup.sfz(-1029644511), string.Empty, string.Empty, string.Empty }
		},
		{
			StringLookup.sfz(-1029644504),
			new List<string> { StringLookup.sfz(-1029644461), StringLookup.sfz(-1029644454), StringLookup.sfz(-1029644475), StringLookup.sfz(-1029644468) }
		},
		{
			StringLookup.sfz(-1029644425),
			new List<string> { StringLookup.sfz(-1029644418), StringLookup.sfz(-1029644439), StringLookup.sfz(-1029644656), StringLookup.sfz(-1029644645) }
		},
		{
			StringLookup.sfz(-1029644670),
			new List<string> { StringLookup.sfz(-1029644659), StringLookup.sfz(-1029644620), StringLookup.sfz(-1029644609), StringLookup.sfz(-1029644634) }
		},
		{
			StringLookup.sfz(-1029644591),
			new List<string> { StringLookup.sfz(-1029644584), StringLookup.sfz(-1029644605), StringLookup.sfz(-1029644598), StringLookup.sfz(-1029644555) }
		},
		{
			StringLookup.sfz(-1029644548),
			new List<string> { StringLookup.sfz(-1029644569), StringLookup.sfz(-1029644562), StringLookup.sfz(-1029644775), StringLookup.sfz(-1029644800) }
		},
		{
			StringLookup.sfz(-1029644789),
			new List<string> { StringLookup.sfz(-1029644750), StringLookup.sfz(-1029644739), StringLookup.sfz(-1029644764), StringLookup.sfz(-1029644753) }
		},
		{
			StringLookup.sfz(-1029644714),
			new List<string> { StringLookup.sfz(-1029644735), StringLookup.sfz(-1029644728), StringLookup.sfz(-1029644685), StringLookup.sfz(-1029644678) }
		},
		{
			StringLookup.sfz(-1029644699),
			new List<string> { StringLookup.sfz(-1029644692), StringLookup.sfz(-1029644905), StringLookup.sfz(-1029644898), StringLookup.sfz(-1029644919) }
		},
		{
			StringLookup.sfz(-1029644880),
			new List<string> { StringLookup.sfz(-1029644869), StringLookup.sfz(-1029644894), StringLookup.sfz(-1029644883), StringLookup.sfz(-1029644844) }
		},
		{
			StringLookup.sfz(-1029644833),
			new List<string> { StringLookup.sfz(-1029644858), StringLookup.sfz(-1029644815), StringLookup.sfz(-1029644808), StringLookup.sfz(-1029644829) }
		},
		{
			StringLookup.sfz(-1029644822),
			new List<string> { StringLookup.sfz(-1029645035), string.Empty, string.Empty, StringLookup.sfz(-1029645028) }
		},
		{
			StringLookup.sfz(-1029645049),
			new List<string> { StringLookup.sfz(-1029645042), string.Empty, string.Empty, StringLookup.sfz(-1029644999) }
		},
		{
			StringLookup.sfz(-1029645024),
			new List<string> { StringLookup.sfz(-1029645013), string.Empty, string.Empty, StringLookup.sfz(-1029644974) }
		},
		{
			StringLookup.sfz(-1029644963),
			new List<string> { StringLookup.sfz(-1029644988), string.Empty, string.Empty, StringLookup.sfz(-1029644977) }
		},
		{
			StringLookup.sfz(-1029644938),
			new List<string> { StringLookup.sfz(-1029644959), string.Empty, string.Empty, StringLookup.sfz(-1029644952) }
		},
		{
			StringLookup.sfz(-1029645165),
			new List<string> { StringLookup.sfz(-1029645158), string.Empty, string.Empty, StringLookup.sfz(-1029645179) }
		},
		{
			StringLookup.sfz(-1029645172),
			new List<string> { StringLookup.sfz(-1029645129), StringLookup.sfz(-1029645122), StringLookup.sfz(-1029645143), StringLookup.sfz(-1029645104) }
		},
		{
			StringLookup.sfz(-1029645093),
			new List<string> { StringLookup.sfz(-1029645118), StringLookup.sfz(-1029645107), StringLookup.sfz(-1029645068), StringLookup.sfz(-1029645057) }
		},
		{
			StringLookup.sfz(-1029645082),
			new List<string> { StringLookup.sfz(-1029645295), StringLookup.sfz(-1029645288), StringLookup.sfz(-1029645309), StringLookup.sfz(-1029645302) }
		},
		{
			StringLookup.sfz(-1029645259),
			new List<string> { StringLookup.sfz(-1029645252), StringLookup.sfz(-1029645273), StringLookup.sfz(-1029645266), StringLookup.sfz(-1029645223) }
		},
		{
			StringLookup.sfz(-1029645248),
			new List<string> { StringLookup.sfz(-1029645237), StringLookup.sfz(-1029645198), StringLookup.sfz(-1029645187), StringLookup.sfz(-1029645212) }
		},
		{
			StringLookup.sfz(-1029645201),
			new List<string> { StringLookup.sfz(-1029645418), StringLookup.sfz(-1029645439), StringLookup.sfz(-1029645432), StringLookup.sfz(-1029645389) }
		},
		{
			StringLookup.sfz(-1029645382),
			new List<string> { StringLookup.sfz(-1029645403), StringLookup.sfz(-1029645396), StringLookup.sfz(-1029645353), StringLookup.sfz(-1029645346) }
		},
		{
			StringLookup.sfz(-1029645367),
			new List<string> { StringLookup.sfz(-1029645328), string.Empty, string.Empty, StringLookup.sfz(-1029645317) }
		},
		{
			StringLookup.sfz(-1029645342),
			new List<string> { StringLookup.sfz(-1029645331), StringLookup.sfz(-1029645548), StringLookup.sfz(-1029645537), StringLookup.sfz(-1029645562) }
		},
		{
			StringLookup.sfz(-1029645519),
			new List<string> { StringLookup.sfz(-1029645512), StringLookup.sfz(-1029645533), StringLookup.sfz(-1029645526), StringLookup.sfz(-1029645483) }
		},
		{
			StringLookup.sfz(-1029645476),
			new List<string> { StringLookup.sfz(-1029645497), string.Empty, string.Empty, StringLookup.sfz(-1029645490) }
		},
		{
			StringLookup.sfz(-1029645447),
			new List<string> { StringLookup.sfz(-1029645472), StringLookup.sfz(-1029645461), StringLookup.sfz(-1029645678), StringLookup.sfz(-1029645667) }
		},
		{
			StringLookup.sfz(-1029645692),
			new List<string> { StringLookup.sfz(-1029645681), string.Empty, string.Empty, StringLookup.sfz(-1029645642) }
		},
		{
			StringLookup.sfz(-1029645663),
			new List<string> { StringLookup.sfz(-1029645656), string.Empty, string.Empty, StringLookup.sfz(-1029645613) }
		},
		{
			StringLookup.sfz(-1029645606),
			new List<string> { StringLookup.sfz(-1029645627), string.Empty, string.Empty, StringLookup.sfz(-1029645620) }
		},
		{
			StringLookup.sfz(-1029645577),
			new List<string> { StringLookup.sfz(-1029645570), string.Empty, string.Empty, StringLookup.sfz(-1029645591) }
		},
		{
			StringLookup.sfz(-1029645808),
			new List<string> { StringLookup.sfz(-1029645797), string.Empty, string.Empty, StringLookup.sfz(-1029645822) }
		},
		{
			StringLookup.sfz(-1029645811),
			new List<string> { StringLookup.sfz(-1029645772), string.Empty, string.Empty, StringLookup.sfz(-1029645761) }
		},
		{
			StringLookup.sfz(-1029645786),
			new List<string> { StringLookup.sfz(-1029645743), StringLookup.sfz(-1029645736), StringLookup.sfz(-1029645757), StringLookup.sfz(-1029645750) }
		},
		{
			StringLookup.sfz(-1029645707),
			new List<string> { StringLookup.sfz(-1029645700), StringLookup.sfz(-1029645721), StringLookup.sfz(-1029645714), StringLookup.sfz(-1029645927) }
		},
		{
			StringLookup.sfz(-1029645952),
			new List<string> { StringLookup.sfz(-1029645941), string.Empty, string.Empty, StringLookup.sfz(-1029645902) }
		},
		{
			StringLookup.sfz(-1029645891),
			new List<string> { StringLookup.sfz(-1029645916), string.Empty, string.Empty, StringLookup.sfz(-1029645905) }
		},
		{
			defaultValue,
			new List<string> { defaultValue, defaultValue, defaultValue, defaultValue }
		}
	};

	/// <summary>
	/// Starts at 0. With levelOne to levelThree below it forms the run 0, 1, 2, 3, each a separate
	/// writable static, so reassigning one never shifts the others.
	/// </summary>
	internal static int minLevel = 0;

	/// <summary>
	/// Starts at 1 and is shared by every instance and every caller, since a static exists once for
	/// the type rather than once per table.
	/// </summary>
	internal static int levelOne = 1;

	/// <summary>
	/// Starts at 2. Like the other levels it is read at run time, so a reassignment takes effect on
	/// the next read.
	/// </summary>
	internal static int levelTwo = 2;

	/// <summary>
	/// Starts at 3, which is also the last valid index into any four-slot row; no level value is
	/// checked against that bound here.
	/// </summary>
	internal static int levelThree = 3;

	/// <summary>
	/// Serves as both the key and all four values of its row. Static initializers run when the type
	/// is initialized, before any instance constructor, so this string is already set when the
	/// resourceMap instance initializer reads it, even though it is declared later. The table
	/// captures the reference at construction, so reassigning defaultKey later does not rename the
	/// row in existing tables. An old table still answers to the previous string, and only tables
	/// built afterwards use the new one.
	/// </summary>
	internal static string defaultKey = ",C=4B?$5:6#05?%;ks| Ms®ࠜҝߜҜ";

	/// <summary>
	/// Plays the same sentinel role for the last row: resourceMap[defaultValue][0] through [3] each
	/// return defaultValue itself. If it were equal to defaultKey or to any sfz key, the second Add
	/// of that string would throw ArgumentException, and no table could be built until the two
	/// differ.
	/// </summary>
	internal static string defaultValue = ",C=4B?$5:6#05?%;ks| MsBnkhntiTN";
}
