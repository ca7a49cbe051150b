internal sealed partial class HandlerRegistry2 {
	/// <summary>
	/// Maps each identifier to its handler singleton. The map is static and mutable, so it is
	/// shared across the whole process. A Dictionary supports concurrent readers only while no
	/// writer runs at the same time, so any change made after the static constructor has to be
	/// coordinated by the caller.
	/// </summary>
	internal static System.Collections.Generic.Dictionary<ObjectIdentifier, dyl>
		HandlersByKey = new System.Collections.Generic.Dictionary<ObjectIdentifier, dyl>();
	/// <summary>
	/// Maps names to identifiers using the default ordinal, case-sensitive string comparer, so two
	/// names that differ only in letter case are separate keys.
	/// </summary>
	internal static System.Collections.Generic.Dictionary<string, ObjectIdentifier>
		KeysByName = new System.Collections.Generic.Dictionary<string, ObjectIdentifier>();
	/// <summary>
	/// Reverse direction of KeysByName, from identifier back to name. All three maps are fed by the
	/// same list of registrations in the static constructor, one name, identifier and handler per
	/// call.
	/// </summary>
	internal static System.Collections.Generic.Dictionary<ObjectIdentifier, string>
		NamesByKey = new System.Collections.Generic.Dictionary<ObjectIdentifier, string>();
	/// <summary>
	/// Runs once, before the first access to any static member of HandlerRegistry2. C# runs the
	/// field initializers above before this body, so the three dictionaries already exist when the
	/// first Register call is made. If any call here throws, the type fails with
	/// TypeInitializationException and stays unusable for the rest of the process.
	/// </summary>
	static HandlerRegistry2() {
		// Each call passes a name read from the shared string lookup, an identifier from
		// KnownIdentifiers and the matching handler instance. Reading a nested class's Instance
		// field first runs that nested class's own static initialization, which creates the
		// handler.
		Register(StringLookup.Get(-1029508346), KnownIdentifiers.AlphaId, AlphaHandler.AlphaInstance);
		Register(StringLookup.Get(-1029508298), KnownIdentifiers.NovemberId, NovemberHandler.NovemberInstance);
		Register(StringLookup.Get(-1029508314), KnownIdentifiers.XrayId, XrayHandler.XrayInstance);
		Register(StringLookup.Get(-1029508266), KnownIdentifiers.FoxtrotId, FoxtrotHandler.FoxtrotInstance);
		Register(StringLookup.Get(-1029508282), KnownIdentifiers.QuebecId, QuebecHandler.QuebecInstance);
		Register(StringLookup.Get(-1029508234), KnownIdentifiers.FernId, FernHandler.FernInstance);
		Register(StringLookup.Get(-1029508250), KnownIdentifiers.VictorId, VictorHandler.VictorInstance);
		Register(StringLookup.Get(-1029508458), KnownIdentifiers.BravoId, BravoHandler.BravoInstance);
		Register(StringLookup.Get(-1029508474), KnownIdentifiers.OscarId, OscarHandler.OscarInstance);
		Register(StringLookup.Get(-1029508426), KnownIdentifiers.YankeeId, YankeeHandler.YankeeInstance);
		Register(StringLookup.Get(-1029508442), KnownIdentifiers.GolfId, GolfHandler.GolfInstance);
		Register(StringLookup.Get(-1029508394), KnownIdentifiers.KiloId, KiloHandler.KiloInstance);
		Register(StringLookup.Get(-1029508410), KnownIdentifiers.CharlieId, CharlieHandler.CharlieInstance);
		Register(StringLookup.Get(-1029508362), KnownIdentifiers.PapaId, PapaHandler.PapaInstance);
		Register(StringLookup.Get(-1029508378), KnownIdentifiers.EmberId, EmberHandler.EmberInstance);
		Register(StringLookup.Get(-1029508586), KnownIdentifiers.CobaltId, CobaltHandler.CobaltInstance);
		Register(StringLookup.Get(-1029508602), KnownIdentifiers.SierraId, SierraHandler.SierraInstance);
		Register(StringLookup.Get(-1029508554), KnownIdentifiers.JulietId, JulietHandler.JulietInstance);
		Register(StringLookup.Get(-1029508570), KnownIdentifiers.DeltaId, DeltaHandler.DeltaInstance);
		Register(StringLookup.Get(-1029508522), KnownIdentifiers.AmberId, AmberHandler.AmberInstance);
		Register(StringLookup.Get(-1029508538), KnownIdentifiers.IndiaId, IndiaHandler.IndiaInstance);
		Register(StringLookup.Get(-1029508490), KnownIdentifiers.MikeId, MikeHandler.MikeInstance);
		Register(StringLookup.Get(-1029508506), KnownIdentifiers.DuneId, DuneHandler.DuneInstance);
		Register(StringLookup.Get(-1029508714), KnownIdentifiers.TangoId, TangoHandler.TangoInstance);
		Register(StringLookup.Get(-1029508730), KnownIdentifiers.UniformId, UniformHandler.UniformInstance);
		Register(StringLookup.Get(-1029508682), KnownIdentifiers.ZuluId, ZuluHandler.ZuluInstance);
		Register(StringLookup.Get(-1029508698), KnownIdentifiers.HotelId, HotelHandler.HotelInstance);
		Register(StringLookup.Get(-1029508650), KnownIdentifiers.LimaId, LimaHandler.LimaInstance);
		Register(StringLookup.Get(-1029508666), KnownIdentifiers.EchoId, EchoHandler.EchoInstance);
		Register(StringLookup.Get(-1029508618), KnownIdentifiers.RomeoId, RomeoHandler.RomeoInstance);
		Register(StringLookup.Get(-1029508634), KnownIdentifiers.GarnetId, GarnetHandler.GarnetInstance);
		Register(StringLookup.Get(-1029508842), KnownIdentifiers.WhiskeyId, WhiskeyHandler.WhiskeyInstance);
		// Last of 33 registrations, one for each nested handler class declared below. The calls do
		// not follow the declaration order of those classes.
		Register(StringLookup.Get(-1029508858), KnownIdentifiers.BrassId, BrassHandler.BrassInstance);
	}
	/// <summary>
	/// Records one registration in all three maps: name to key, key to handler, key to name.
	/// </summary>
	private static void Register(string name, ObjectIdentifier key, dyl handler) {
		KeysByName.Add(name, key);
		HandlersByKey.Add(key, handler);
		NamesByKey.Add(key, name);
	}
	/// <summary>
	/// Each nested handler is a sealed subclass of dyl that declares no members of its own
	/// apart from one static readonly instance. The registry passes that instance around, so every
	/// lookup of the same identifier gets the same object.
	/// </summary>
	internal sealed class AlphaHandler : dyl {
		internal static readonly dyl AlphaInstance = new HandlerRegistry2.AlphaHandler();
	}
	internal sealed class BravoHandler : dyl {
		internal static readonly dyl BravoInstance = new HandlerRegistry2.BravoHandler();
	}
	internal sealed class CharlieHandler : dyl {
		internal static readonly dyl CharlieInstance = new HandlerRegistry2.CharlieHandler();
	}
	internal sealed class DeltaHandler : dyl {
		internal static readonly dyl DeltaInstance = new HandlerRegistry2.DeltaHandler();
	}
	internal sealed class EchoHandler : dyl {
		internal static readonly dyl EchoInstance = new HandlerRegistry2.EchoHandler();
	}
	internal sealed class FoxtrotHandler : dyl {
		internal static readonly dyl FoxtrotInstance = new HandlerRegistry2.FoxtrotHandler();
	}
	internal sealed class GolfHandler : dyl {
		internal static readonly dyl GolfInstance = new HandlerRegistry2.GolfHandler();
	}
	internal sealed class HotelHandler : dyl {
		internal static readonly dyl HotelInstance = new HandlerRegistry2.HotelHandler();
	}
	internal sealed class IndiaHandler : dyl {
		internal static readonly dyl IndiaInstance = new HandlerRegistry2.IndiaHandler();
	}
	internal sealed class JulietHandler : dyl {
		internal static readonly dyl JulietInstance = new HandlerRegistry2.JulietHandler();
	}
	internal sealed class KiloHandler : dyl {
		internal static readonly dyl KiloInstance = new HandlerRegistry2.KiloHandler();
	}
	internal sealed class LimaHandler : dyl {
		internal static readonly dyl LimaInstance = new HandlerRegistry2.LimaHandler();
	}
	internal sealed class MikeHandler : dyl {
		internal static readonly dyl MikeInstance = new HandlerRegistry2.MikeHandler();
	}
	internal sealed class NovemberHandler : dyl {
		internal static readonly dyl NovemberInstance = new HandlerRegistry2.NovemberHandler();
	}
	internal sealed class OscarHandler : dyl {
		internal static readonly dyl OscarInstance = new HandlerRegistry2.OscarHandler();
	}
	internal sealed class PapaHandler : dyl {
		internal static readonly dyl PapaInstance = new HandlerRegistry2.PapaHandler();
	}
	internal sealed class QuebecHandler : dyl {
		internal static readonly dyl QuebecInstance = new HandlerRegistry2.QuebecHandler();
	}
	internal sealed class RomeoHandler : dyl {
		internal static readonly dyl RomeoInstance = new HandlerRegistry2.RomeoHandler();
	}
	internal sealed class SierraHandler : dyl {
		internal static readonly dyl SierraInstance = new HandlerRegistry2.SierraHandler();
	}
	internal sealed class TangoHandler : dyl {
		internal static readonly dyl TangoInstance = new HandlerRegistry2.TangoHandler();
	}
	internal sealed class UniformHandler : dyl {
		internal static readonly dyl UniformInstance = new HandlerRegistry2.UniformHandler();
	}
	internal sealed class VictorHandler : dyl {
		internal static readonly dyl VictorInstance = new HandlerRegistry2.VictorHandler();
	}
	internal sealed class WhiskeyHandler : dyl {
		internal static readonly dyl WhiskeyInstance = new HandlerRegistry2.WhiskeyHandler();
	}
	internal sealed class XrayHandler : dyl {
		internal static readonly dyl XrayInstance = new HandlerRegistry2.XrayHandler();
	}
	internal sealed class YankeeHandler : dyl {
		internal static readonly dyl YankeeInstance = new HandlerRegistry2.YankeeHandler();
	}
	internal sealed class ZuluHandler : dyl {
		internal static readonly dyl ZuluInstance = new HandlerRegistry2.ZuluHandler();
	}
	internal sealed class AmberHandler : dyl {
		internal static readonly dyl AmberInstance = new HandlerRegistry2.AmberHandler();
	}
	/// <summary>
	/// Registered by the final call in the static constructor, although it is declared near the end
	/// of the alphabet-ordered group that starts with AmberHandler.
	/// </summary>
	internal sealed class BrassHandler : dyl {
		internal static readonly dyl BrassInstance = new HandlerRegistry2.BrassHandler();
	}
	internal sealed class CobaltHandler : dyl {
		internal static readonly dyl CobaltInstance = new HandlerRegistry2.CobaltHandler();
	}
	internal sealed class DuneHandler : dyl {
		internal static readonly dyl DuneInstance = new HandlerRegistry2.DuneHandler();
	}
	internal sealed class EmberHandler : dyl {
		internal static readonly dyl EmberInstance = new HandlerRegistry2.EmberHandler();
	}
	internal sealed class FernHandler : dyl {
		internal static readonly dyl FernInstance = new HandlerRegistry2.FernHandler();
	}
	/// <summary>
	/// Last nested handler. Its instance is registered under KnownIdentifiers.GarnetId, paired with
	/// one of the lookup names.
	/// </summary>
	internal sealed class GarnetHandler : dyl {
		internal static readonly dyl GarnetInstance = new HandlerRegistry2.GarnetHandler();
	}
}
