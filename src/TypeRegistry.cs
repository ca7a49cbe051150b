/*
 * Builds, once per process, a table of fourteen handler objects keyed by ObjectIdentifier,
 * together with a map from names to keys and a map from keys to names. The static constructor
 * creates the three dictionaries and then calls Register for each handler with a name, a key and the
 * handler's shared Instance. Each nested handler class holds only that static Instance, so Register
 * receives one existing object per class rather than a new one.
 */
using System.Collections.Generic;

internal sealed partial class TypeRegistry
{
    internal static Dictionary<ObjectIdentifier, dyl> HandlersByKey;
    
    internal static Dictionary<string, ObjectIdentifier> KeysByName;
    
    internal static Dictionary<ObjectIdentifier, string> NamesByKey;
    
    static TypeRegistry()
    {
        // All three dictionaries are assigned before the first Register call.
        HandlersByKey = new Dictionary<ObjectIdentifier, dyl>();
        KeysByName = new Dictionary<string, ObjectIdentifier>();
        NamesByKey = new Dictionary<ObjectIdentifier, string>();
        // Registration follows the key sequence Variant08 to Variant21, not the order in which the
        // handler classes are declared. Each name is resolved through bvj.sfz.
        Register(bvj.sfz(-1029553678), ExtendedKeys.Variant08, TypeRegistry.IdleHandler.Instance);
        Register(bvj.sfz(-1029553688), ExtendedKeys.Variant09, TypeRegistry.DeathHandler.Instance);
        Register(bvj.sfz(-1029553890), ExtendedKeys.Variant10, TypeRegistry.SwimHandler.Instance);
        Register(bvj.sfz(-1029553868), ExtendedKeys.Variant11, TypeRegistry.WalkHandler.Instance);
        Register(bvj.sfz(-1029553878), ExtendedKeys.Variant12, TypeRegistry.DashHandler.Instance);
        Register(bvj.sfz(-1029553856), ExtendedKeys.Variant13, TypeRegistry.JumpHandler.Instance);
        Register(bvj.sfz(-1029553802), ExtendedKeys.Variant14, TypeRegistry.AttackHandler.Instance);
        Register(bvj.sfz(-1029553812), ExtendedKeys.Variant15, TypeRegistry.RunHandler.Instance);
        Register(bvj.sfz(-1029554046), ExtendedKeys.Variant16, TypeRegistry.SpawnHandler.Instance);
        Register(bvj.sfz(-1029553992), ExtendedKeys.Variant17, TypeRegistry.GlideHandler.Instance);
        Register(bvj.sfz(-1029554002), ExtendedKeys.Variant18, TypeRegistry.GuardHandler.Instance);
        Register(bvj.sfz(-1029553980), ExtendedKeys.Variant19, TypeRegistry.ClimbHandler.Instance);
        Register(bvj.sfz(-1029553926), ExtendedKeys.Variant20, TypeRegistry.FallHandler.Instance);
        Register(bvj.sfz(-1029554160), ExtendedKeys.Variant21, TypeRegistry.HurtHandler.Instance);
    }

    /// <summary>
    /// Records one registration in all three maps: name to key, key to handler, key to name.
    /// </summary>
    private static void Register(string name, ObjectIdentifier key, dyl handler)
    {
        KeysByName.Add(name, key);
        HandlersByKey.Add(key, handler);
        NamesByKey.Add(key, name);
    }

    /// <summary>
    /// Each handler's Instance is created when its class is first initialised. This happens at the
    /// latest during the registry's static constructor, which reads every Instance.
    /// </summary>
    internal sealed class IdleHandler : dyl
    {
        internal static readonly dyl Instance = new IdleHandler();
    }

    internal sealed class RunHandler : dyl
    {
        internal static readonly dyl Instance = new RunHandler();
    }

    internal sealed class JumpHandler : dyl
    {
        internal static readonly dyl Instance = new JumpHandler();
    }

    internal sealed class FallHandler : dyl
    {
        internal static readonly dyl Instance = new FallHandler();
    }

    internal sealed class AttackHandler : dyl
    {
        internal static readonly dyl Instance = new AttackHandler();
    }

    internal sealed class HurtHandler : dyl
    {
        internal static readonly dyl Instance = new HurtHandler();
    }

    internal sealed class DeathHandler : dyl
    {
        internal static readonly dyl Instance = new DeathHandler();
    }

    internal sealed class SpawnHandler : dyl
    {
        internal static readonly dyl Instance = new SpawnHandler();
    }

    internal sealed class WalkHandler : dyl
    {
        internal static readonly dyl Instance = new WalkHandler();
    }

    internal sealed class GuardHandler : dyl
    {
        internal static readonly dyl Instance = new GuardHandler();
    }

    internal sealed class DashHandler : dyl
    {
        internal static readonly dyl Instance = new DashHandler();
    }

    internal sealed class ClimbHandler : dyl
    {
        internal static readonly dyl Instance = new ClimbHandler();
    }

    internal sealed class SwimHandler : dyl
    {
        internal static readonly dyl Instance = new SwimHandler();
    }

    internal sealed class GlideHandler : dyl
    {
        internal static readonly dyl Instance = new GlideHandler();
    }
}
