/*
 * Static tree of object identifiers. A root is built from a looked-up string, and each other
 * identifier is derived from a parent by calling Branch with another
 * looked-up string. The field name shows the parent chain, so OidRootDAB hangs from OidRootDA,
 * which hangs from OidRootD. The class is abstract and has only static members, so callers read
 * the fields without creating an instance.
 */
#pragma warning disable CS1591

internal abstract class OidRegistry
{
    /// <summary>
    /// Static readonly fields are initialized in textual order. A parent must therefore stay above
    /// its children, or a child would call the branching method on a null field during type
    /// initialization.
    /// </summary>
    public static readonly ObjectIdentifier OidRoot = new ObjectIdentifier(StringLookup.Get(-1029550257));
    public static readonly ObjectIdentifier OidRootA = OidRoot.Branch(StringLookup.Get(-1029356174));
    public static readonly ObjectIdentifier OidRootAA = OidRootA.Branch(StringLookup.Get(-1029356174));
    public static readonly ObjectIdentifier OidRootAB = OidRootA.Branch(StringLookup.Get(-1029308232));
    public static readonly ObjectIdentifier OidRootABA = OidRootAB.Branch(StringLookup.Get(-1029550237));
    public static readonly ObjectIdentifier OidRootABB = OidRootAB.Branch(StringLookup.Get(-1029550227));
    /// <summary>
    /// The letters in a field name give its place among its siblings, not its component. OidRootB
    /// uses the same key that later supplies OidRootDAD, and OidRootC uses the key that supplies
    /// OidRootDAB.
    /// </summary>
    public static readonly ObjectIdentifier OidRootB = OidRoot.Branch(StringLookup.Get(-1029295831));
    public static readonly ObjectIdentifier OidRootBA = OidRootB.Branch(StringLookup.Get(-1029356174));
    public static readonly ObjectIdentifier OidRootC = OidRoot.Branch(StringLookup.Get(-1029308232));
    public static readonly ObjectIdentifier OidRootCA = OidRootC.Branch(StringLookup.Get(-1029356174));
    /// <summary>
    /// Declared after the OidRootC group, which is allowed because it depends only on OidRootB,
    /// declared earlier. Its four children use the same four keys as OidRootDAA to OidRootDAD, in
    /// the same order.
    /// </summary>
    public static readonly ObjectIdentifier OidRootBC = OidRootB.Branch(StringLookup.Get(-1029275490));
    public static readonly ObjectIdentifier OidRootBCA = OidRootBC.Branch(StringLookup.Get(-1029356174));
    public static readonly ObjectIdentifier OidRootBCB = OidRootBC.Branch(StringLookup.Get(-1029308232));
    public static readonly ObjectIdentifier OidRootBCC = OidRootBC.Branch(StringLookup.Get(-1029275490));
    public static readonly ObjectIdentifier OidRootBCD = OidRootBC.Branch(StringLookup.Get(-1029295831));
    public static readonly ObjectIdentifier OidRootD = OidRoot.Branch(StringLookup.Get(-1029275490));
    /// <summary>
    /// OidRootDA has sixteen children, A to P, each built from its own lookup key.
    /// </summary>
    public static readonly ObjectIdentifier OidRootDA = OidRootD.Branch(StringLookup.Get(-1029434808));
    public static readonly ObjectIdentifier OidRootDAA = OidRootDA.Branch(StringLookup.Get(-1029356174));
    public static readonly ObjectIdentifier OidRootDAB = OidRootDA.Branch(StringLookup.Get(-1029308232));
    public static readonly ObjectIdentifier OidRootDAC = OidRootDA.Branch(StringLookup.Get(-1029275490));
    public static readonly ObjectIdentifier OidRootDAD = OidRootDA.Branch(StringLookup.Get(-1029295831));
    public static readonly ObjectIdentifier OidRootDAE = OidRootDA.Branch(StringLookup.Get(-1029663884));
    public static readonly ObjectIdentifier OidRootDAF = OidRootDA.Branch(StringLookup.Get(-1029663876));
    public static readonly ObjectIdentifier OidRootDAG = OidRootDA.Branch(StringLookup.Get(-1029663900));
    public static readonly ObjectIdentifier OidRootDAH = OidRootDA.Branch(StringLookup.Get(-1029235407));
    public static readonly ObjectIdentifier OidRootDAI = OidRootDA.Branch(StringLookup.Get(-1029235400));
    public static readonly ObjectIdentifier OidRootDAJ = OidRootDA.Branch(StringLookup.Get(-1029235421));
    public static readonly ObjectIdentifier OidRootDAK = OidRootDA.Branch(StringLookup.Get(-1029235414));
    public static readonly ObjectIdentifier OidRootDAL = OidRootDA.Branch(StringLookup.Get(-1029235385));
    public static readonly ObjectIdentifier OidRootDAM = OidRootDA.Branch(StringLookup.Get(-1029235378));
    public static readonly ObjectIdentifier OidRootDAN = OidRootDA.Branch(StringLookup.Get(-1029235335));
    public static readonly ObjectIdentifier OidRootDAO = OidRootDA.Branch(StringLookup.Get(-1029235360));
    public static readonly ObjectIdentifier OidRootDAP = OidRootDA.Branch(StringLookup.Get(-1029433891));
    /// <summary>
    /// OidRootDB's seven children, A to G, use the same keys in the same order as OidRootDAA to
    /// OidRootDAG, so the two branches share those final components.
    /// </summary>
    public static readonly ObjectIdentifier OidRootDB = OidRootD.Branch(StringLookup.Get(-1029356174));
    public static readonly ObjectIdentifier OidRootDBA = OidRootDB.Branch(StringLookup.Get(-1029356174));
    public static readonly ObjectIdentifier OidRootDBB = OidRootDB.Branch(StringLookup.Get(-1029308232));
    public static readonly ObjectIdentifier OidRootDBC = OidRootDB.Branch(StringLookup.Get(-1029275490));
    public static readonly ObjectIdentifier OidRootDBD = OidRootDB.Branch(StringLookup.Get(-1029295831));
    public static readonly ObjectIdentifier OidRootDBE = OidRootDB.Branch(StringLookup.Get(-1029663884));
    public static readonly ObjectIdentifier OidRootDBF = OidRootDB.Branch(StringLookup.Get(-1029663876));
    public static readonly ObjectIdentifier OidRootDBG = OidRootDB.Branch(StringLookup.Get(-1029663900));
}
