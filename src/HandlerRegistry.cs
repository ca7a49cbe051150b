/*
 * Connects names, ObjectIdentifier values and handler objects through three static dictionaries
 * and a static constructor. The constructor makes twenty-three rue calls, each pairing a name from
 * StringLookup.sfz with an identifier from OidRegistry and one handler instance. Every handler is
 * a nested sealed subclass of dyl that holds exactly one static instance, so every reference to a
 * given handler is the same object. All of this state is static and shared across the whole
 * process.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed partial class HandlerRegistry
{
	/// <summary>
	/// Keyed by ObjectIdentifier, so finding an entry relies on how that type defines Equals and
	/// GetHashCode.
	/// </summary>
	internal static Dictionary<ObjectIdentifier, dyl> HandlersByKey = new Dictionary<ObjectIdentifier, dyl>();

	/// <summary>
	/// Keyed by plain string with the default comparer, so a lookup by name is ordinal and
	/// case-sensitive.
	/// </summary>
	internal static Dictionary<string, ObjectIdentifier> KeysByName = new Dictionary<string, ObjectIdentifier>();

	/// <summary>
	/// Has the key and value types of KeysByName swapped, going from identifier to string.
	/// </summary>
	internal static Dictionary<ObjectIdentifier, string> NamesByKey = new Dictionary<ObjectIdentifier, string>();

	/// <summary>
	/// Static field initializers run before this body, so all three dictionaries exist, empty, when
	/// the first rue call runs. The calls are not in handler-number order: DBA to DBG come first,
	/// then DAA to DAP, and each handler instance appears in exactly one call.
	/// </summary>
	static HandlerRegistry()
	{
		rue(StringLookup.sfz(-1029542919), OidRegistry.OidRootDBA, Handler18.Instance18);
		rue(StringLookup.sfz(-1029542936), OidRegistry.OidRootDBB, Handler05.Instance05);
		rue(StringLookup.sfz(-1029543141), OidRegistry.OidRootDBC, Handler08.Instance08);
		rue(StringLookup.sfz(-1029543158), OidRegistry.OidRootDBD, Handler04.Instance04);
		rue(StringLookup.sfz(-1029543107), OidRegistry.OidRootDBE, Handler14.Instance14);
		rue(StringLookup.sfz(-1029543124), OidRegistry.OidRootDBF, Handler23.Instance23);
		rue(StringLookup.sfz(-1029543073), OidRegistry.OidRootDBG, Handler17.Instance17);
		rue(StringLookup.sfz(-1029543090), OidRegistry.OidRootDAA, Handler01.Instance01);
		rue(StringLookup.sfz(-1029543071), OidRegistry.OidRootDAB, Handler11.Instance11);
		rue(StringLookup.sfz(-1029543280), OidRegistry.OidRootDAC, Handler21.Instance21);
		rue(StringLookup.sfz(-1029543293), OidRegistry.OidRootDAD, Handler15.Instance15);
		rue(StringLookup.sfz(-1029543246), OidRegistry.OidRootDAE, Handler20.Instance20);
		rue(StringLookup.sfz(-1029543259), OidRegistry.OidRootDAF, Handler07.Instance07);
		rue(StringLookup.sfz(-1029543212), OidRegistry.OidRootDAG, Handler10.Instance10);
		rue(StringLookup.sfz(-1029543225), OidRegistry.OidRootDAH, Handler02.Instance02);
		rue(StringLookup.sfz(-1029543178), OidRegistry.OidRootDAI, Handler22.Instance22);
		rue(StringLookup.sfz(-1029543191), OidRegistry.OidRootDAJ, Handler16.Instance16);
		rue(StringLookup.sfz(-1029543400), OidRegistry.OidRootDAK, Handler12.Instance12);
		rue(StringLookup.sfz(-1029543413), OidRegistry.OidRootDAL, Handler19.Instance19);
		rue(StringLookup.sfz(-1029543366), OidRegistry.OidRootDAM, Handler06.Instance06);
		rue(StringLookup.sfz(-1029543379), OidRegistry.OidRootDAN, Handler09.Instance09);
		rue(StringLookup.sfz(-1029543332), OidRegistry.OidRootDAO, Handler03.Instance03);
		rue(StringLookup.sfz(-1029543345), OidRegistry.OidRootDAP, Handler13.Instance13);
	}

	/// <summary>
	/// Records one registration in all three maps: name to key, key to handler, key to name.
	/// </summary>
	private static void rue(string name, ObjectIdentifier key, dyl handler)
	{
		KeysByName.Add(name, key);
		HandlersByKey.Add(key, handler);
		NamesByKey.Add(key, name);
	}

	/// <summary>
	/// Declares nothing besides its shared instance, so all its behavior comes from dyl. Handler02
	/// to Handler23 follow the same one-field pattern, so adding a handler takes both such a class
	/// and a matching rue call in the static constructor.
	/// </summary>
	internal sealed class Handler01 : dyl
	{
		internal static readonly dyl Instance01 = new Handler01();
	}

	internal sealed class Handler02 : dyl
	{
		internal static readonly dyl Instance02 = new Handler02();
	}

	internal sealed class Handler03 : dyl
	{
		internal static readonly dyl Instance03 = new Handler03();
	}

	internal sealed class Handler04 : dyl
	{
		internal static readonly dyl Instance04 = new Handler04();
	}

	internal sealed class Handler05 : dyl
	{
		internal static readonly dyl Instance05 = new Handler05();
	}

	internal sealed class Handler06 : dyl
	{
		internal static readonly dyl Instance06 = new Handler06();
	}

	internal sealed class Handler07 : dyl
	{
		internal static readonly dyl Instance07 = new Handler07();
	}

	internal sealed class Handler08 : dyl
	{
		internal static readonly dyl Instance08 = new Handler08();
	}

	internal sealed class Handler09 : dyl
	{
		internal static readonly dyl Instance09 = new Handler09();
	}

	internal sealed class Handler10 : dyl
	{
		internal static readonly dyl Instance10 = new Handler10();
	}

	internal sealed class Handler11 : dyl
	{
		internal static readonly dyl Instance11 = new Handler11();
	}

	internal sealed class Handler12 : dyl
	{
		internal static readonly dyl Instance12 = new Handler12();
	}

	internal sealed class Handler13 : dyl
	{
		internal static readonly dyl Instance13 = new Handler13();
	}

	internal sealed class Handler14 : dyl
	{
		internal static readonly dyl Instance14 = new Handler14();
	}

	internal sealed class Handler15 : dyl
	{
		internal static readonly dyl Instance15 = new Handler15();
	}

	internal sealed class Handler16 : dyl
	{
		internal static readonly dyl Instance16 = new Handler16();
	}

	internal sealed class Handler17 : dyl
	{
		internal static readonly dyl Instance17 = new Handler17();
	}

	internal sealed class Handler18 : dyl
	{
		internal static readonly dyl Instance18 = new Handler18();
	}

	internal sealed class Handler19 : dyl
	{
		internal static readonly dyl Instance19 = new Handler19();
	}

	internal sealed class Handler20 : dyl
	{
		internal static readonly dyl Instance20 = new Handler20();
	}

	internal sealed class Handler21 : dyl
	{
		internal static readonly dyl Instance21 = new Handler21();
	}

	internal sealed class Handler22 : dyl
	{
		internal static readonly dyl Instance22 = new Handler22();
	}

	internal sealed class Handler23 : dyl
	{
		internal static readonly dyl Instance23 = new Handler23();
	}
}
