/*
 * Defines forty-four shared ObjectIdentifier constants, each created from the string that
 * StringLookup.sfz returns for a fixed integer argument. The class is abstract and declares
 * nothing but static readonly fields, so its values are reached through the type name rather than
 * through an instance. All the fields are created together during type initialization, and none of
 * them can be reassigned afterwards.
 */
using System.Runtime.CompilerServices;

internal abstract class KeyConstants
{
	/// <summary>
	/// These initializers run once, top to bottom from Key01 to Key44, before the first field is
	/// read. If any sfz call or ObjectIdentifier constructor throws, the runtime reports a
	/// TypeInitializationException, and every later access to any field of this class fails the
	/// same way.
	/// </summary>
	internal static readonly ObjectIdentifier Key01 = new ObjectIdentifier(StringLookup.sfz(-1029533246));

	internal static readonly ObjectIdentifier Key02 = new ObjectIdentifier(StringLookup.sfz(-1029533429));

	internal static readonly ObjectIdentifier Key03 = new ObjectIdentifier(StringLookup.sfz(-1029533375));

	internal static readonly ObjectIdentifier Key04 = new ObjectIdentifier(StringLookup.sfz(-1029529711));

	internal static readonly ObjectIdentifier Key05 = new ObjectIdentifier(StringLookup.sfz(-1029533546));

	internal static readonly ObjectIdentifier Key06 = new ObjectIdentifier(StringLookup.sfz(-1029533518));

	internal static readonly ObjectIdentifier Key07 = new ObjectIdentifier(StringLookup.sfz(-1029533522));

	internal static readonly ObjectIdentifier Key08 = new ObjectIdentifier(StringLookup.sfz(-1029535897));

	internal static readonly ObjectIdentifier Key09 = new ObjectIdentifier(StringLookup.sfz(-1029536098));

	internal static readonly ObjectIdentifier Key10 = new ObjectIdentifier(StringLookup.sfz(-1029536071));

	internal static readonly ObjectIdentifier Key11 = new ObjectIdentifier(StringLookup.sfz(-1029536046));

	internal static readonly ObjectIdentifier Key12 = new ObjectIdentifier(StringLookup.sfz(-1029536049));

	internal static readonly ObjectIdentifier Key13 = new ObjectIdentifier(StringLookup.sfz(-1029536024));

	internal static readonly ObjectIdentifier Key14 = new ObjectIdentifier(StringLookup.sfz(-1029536251));

	internal static readonly ObjectIdentifier Key15 = new ObjectIdentifier(StringLookup.sfz(-1029536194));

	internal static readonly ObjectIdentifier Key16 = new ObjectIdentifier(StringLookup.sfz(-1029536165));

	internal static readonly ObjectIdentifier Key17 = new ObjectIdentifier(StringLookup.sfz(-1029536140));

	internal static readonly ObjectIdentifier Key18 = new ObjectIdentifier(StringLookup.sfz(-1029536367));

	internal static readonly ObjectIdentifier Key19 = new ObjectIdentifier(StringLookup.sfz(-1029536374));

	internal static readonly ObjectIdentifier Key20 = new ObjectIdentifier(StringLookup.sfz(-1029536345));

	internal static readonly ObjectIdentifier Key21 = new ObjectIdentifier(StringLookup.sfz(-1029536317));

	/// <summary>
	/// Each field passes its own distinct integer to sfz. A new key follows the same one-line
	/// pattern, and its position in the list decides when it is built during initialization.
	/// </summary>
	internal static readonly ObjectIdentifier Key22 = new ObjectIdentifier(StringLookup.sfz(-1029536257));

	internal static readonly ObjectIdentifier Key23 = new ObjectIdentifier(StringLookup.sfz(-1029536482));

	internal static readonly ObjectIdentifier Key24 = new ObjectIdentifier(StringLookup.sfz(-1029536479));

	internal static readonly ObjectIdentifier Key25 = new ObjectIdentifier(StringLookup.sfz(-1029536448));

	internal static readonly ObjectIdentifier Key26 = new ObjectIdentifier(StringLookup.sfz(-1029536413));

	internal static readonly ObjectIdentifier Key27 = new ObjectIdentifier(StringLookup.sfz(-1029536638));

	internal static readonly ObjectIdentifier Key28 = new ObjectIdentifier(StringLookup.sfz(-1029536603));

	internal static readonly ObjectIdentifier Key29 = new ObjectIdentifier(StringLookup.sfz(-1029536572));

	internal static readonly ObjectIdentifier Key30 = new ObjectIdentifier(StringLookup.sfz(-1029536537));

	internal static readonly ObjectIdentifier Key31 = new ObjectIdentifier(StringLookup.sfz(-1029536762));

	internal static readonly ObjectIdentifier Key32 = new ObjectIdentifier(StringLookup.sfz(-1029536732));

	internal static readonly ObjectIdentifier Key33 = new ObjectIdentifier(StringLookup.sfz(-1029536702));

	internal static readonly ObjectIdentifier Key34 = new ObjectIdentifier(StringLookup.sfz(-1029536672));

	internal static readonly ObjectIdentifier Key35 = new ObjectIdentifier(StringLookup.sfz(-1029536866));

	internal static readonly ObjectIdentifier Key36 = new ObjectIdentifier(StringLookup.sfz(-1029536836));

	internal static readonly ObjectIdentifier Key37 = new ObjectIdentifier(StringLookup.sfz(-1029536806));

	internal static readonly ObjectIdentifier Key38 = new ObjectIdentifier(StringLookup.sfz(-1029536774));

	internal static readonly ObjectIdentifier Key39 = new ObjectIdentifier(StringLookup.sfz(-1029536998));

	internal static readonly ObjectIdentifier Key40 = new ObjectIdentifier(StringLookup.sfz(-1029536974));

	internal static readonly ObjectIdentifier Key41 = new ObjectIdentifier(StringLookup.sfz(-1029536982));

	internal static readonly ObjectIdentifier Key42 = new ObjectIdentifier(StringLookup.sfz(-1029536955));

	internal static readonly ObjectIdentifier Key43 = new ObjectIdentifier(StringLookup.sfz(-1029536900));

	/// <summary>
	/// Key44 is declared last, so it is built after every other constant here. Its initializer
	/// could read Key01 to Key43, while an earlier field that read a later one would still see
	/// null.
	/// </summary>
	internal static readonly ObjectIdentifier Key44 = new ObjectIdentifier(StringLookup.sfz(-1029537127));
}
