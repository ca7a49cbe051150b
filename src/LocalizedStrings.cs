/*
 * LocalizedStrings: a registry of names (all from the hidden-string lookup) and aliases that map to
 * them (moved out of Source.cs, which is not compiled yet, with the members it lacked there).
 */
#pragma warning disable 1591

internal sealed partial class LocalizedStrings {
    /// <summary>
    /// Holds the registered strings; it is created at the start of the constructor, before any
    /// Register or RegisterAlias call runs.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<string, string> entries;

    /// <summary>
    /// Registers each string fetched by its lookup number in a fixed order, then adds two aliases.
    /// Each alias's second argument uses the same lookup number as one of the Register calls above,
    /// so the aliased string is already registered when RegisterAlias runs.
    /// </summary>
    internal LocalizedStrings() {
        // The dictionary uses the default string comparer, which is ordinal and case-sensitive, so
        // names that differ only in letter case are kept as separate entries.
        entries = new System.Collections.Generic.Dictionary<string, string>();
        // Each Register call stores its string through the indexer, so the order of these calls
        // does not matter for the final contents. If two lookup numbers return equal strings, the
        // later call overwrites the earlier one without an error. A null result would make the
        // indexer throw ArgumentNullException.
        Register(StringLookup.Get(-1029483168));
        Register(StringLookup.Get(-1029483371));
        Register(StringLookup.Get(-1029483387));
        Register(StringLookup.Get(-1029483344));
        Register(StringLookup.Get(-1029483329));
        Register(StringLookup.Get(-1029483345));
        Register(StringLookup.Get(-1029483299));
        Register(StringLookup.Get(-1029483318));
        Register(StringLookup.Get(-1029483272));
        Register(StringLookup.Get(-1029483291));
        Register(StringLookup.Get(-1029483497));
        Register(StringLookup.Get(-1029483514));
        Register(StringLookup.Get(-1029483461));
        // This string is the target of the first RegisterAlias call below. Removing this call
        // would make that alias throw KeyNotFoundException, because RegisterAlias reads the target
        // with the indexer.
        Register(StringLookup.Get(-1029433943));
        Register(StringLookup.Get(-1029311302));
        Register(StringLookup.Get(-1029483438));
        Register(StringLookup.Get(-1029244719));
        Register(StringLookup.Get(-1029483452));
        Register(StringLookup.Get(-1029483424));
        Register(StringLookup.Get(-1029483619));
        Register(StringLookup.Get(-1029483640));
        Register(StringLookup.Get(-1029483592));
        Register(StringLookup.Get(-1029483610));
        Register(StringLookup.Get(-1029483559));
        Register(StringLookup.Get(-1029483576));
        Register(StringLookup.Get(-1029483530));
        Register(StringLookup.Get(-1029483757));
        Register(StringLookup.Get(-1029483773));
        Register(StringLookup.Get(-1029483715));
        Register(StringLookup.Get(-1029483693));
        Register(StringLookup.Get(-1029483659));
        Register(StringLookup.Get(-1029483667));
        Register(StringLookup.Get(-1029483902));
        Register(StringLookup.Get(-1029483847));
        Register(StringLookup.Get(-1029483860));
        Register(StringLookup.Get(-1029483834));
        Register(StringLookup.Get(-1029483785));
        Register(StringLookup.Get(-1029483797));
        Register(StringLookup.Get(-1029484004));
        Register(StringLookup.Get(-1029666292));
        Register(StringLookup.Get(-1029483982));
        Register(StringLookup.Get(-1029244782));
        Register(StringLookup.Get(-1029483994));
        Register(StringLookup.Get(-1029483939));
        Register(StringLookup.Get(-1029332936));
        Register(StringLookup.Get(-1029638406));
        Register(StringLookup.Get(-1029483956));
        Register(StringLookup.Get(-1029483910));
        Register(StringLookup.Get(-1029483926));
        Register(StringLookup.Get(-1029484155));
        Register(StringLookup.Get(-1029484109));
        Register(StringLookup.Get(-1029484127));
        Register(StringLookup.Get(-1029484113));
        Register(StringLookup.Get(-1029484066));
        Register(StringLookup.Get(-1029484046));
        Register(StringLookup.Get(-1029484061));
        Register(StringLookup.Get(-1029484270));
        Register(StringLookup.Get(-1029484281));
        Register(StringLookup.Get(-1029484252));
        Register(StringLookup.Get(-1029484222));
        Register(StringLookup.Get(-1029484175));
        Register(StringLookup.Get(-1029484192));
        // This string is the target of the second RegisterAlias call below, so it must stay
        // registered for that call to succeed.
        Register(StringLookup.Get(-1029434476));
        Register(StringLookup.Get(-1029484400));
        Register(StringLookup.Get(-1029484415));
        Register(StringLookup.Get(-1029484402));
        Register(StringLookup.Get(-1029484358));
        Register(StringLookup.Get(-1029363332));
        Register(StringLookup.Get(-1029311259));
        Register(StringLookup.Get(-1029484334));
        Register(StringLookup.Get(-1029311440));
        Register(StringLookup.Get(-1029484341));
        Register(StringLookup.Get(-1029484314));
        Register(StringLookup.Get(-1029484522));
        Register(StringLookup.Get(-1029484539));
        Register(StringLookup.Get(-1029484494));
        Register(StringLookup.Get(-1029484505));
        Register(StringLookup.Get(-1029484454));
        Register(StringLookup.Get(-1029484432));
        Register(StringLookup.Get(-1029484444));
        Register(StringLookup.Get(-1029480552));
        Register(StringLookup.Get(-1029480528));
        Register(StringLookup.Get(-1029480543));
        Register(StringLookup.Get(-1029480491));
        Register(StringLookup.Get(-1029480511));
        Register(StringLookup.Get(-1029480454));
        Register(StringLookup.Get(-1029480679));
        Register(StringLookup.Get(-1029480645));
        Register(StringLookup.Get(-1029480620));
        Register(StringLookup.Get(-1029480588));
        Register(StringLookup.Get(-1029480816));
        Register(StringLookup.Get(-1029480829));
        Register(StringLookup.Get(-1029480776));
        Register(StringLookup.Get(-1029480751));
        Register(StringLookup.Get(-1029332964));
        Register(StringLookup.Get(-1029480760));
        Register(StringLookup.Get(-1029480714));
        Register(StringLookup.Get(-1029480726));
        Register(StringLookup.Get(-1029332754));
        Register(StringLookup.Get(-1029480955));
        Register(StringLookup.Get(-1029480946));
        Register(StringLookup.Get(-1029480925));
        Register(StringLookup.Get(-1029480866));
        Register(StringLookup.Get(-1029480860));
        Register(StringLookup.Get(-1029481087));
        Register(StringLookup.Get(-1029481052));
        Register(StringLookup.Get(-1029481008));
        Register(StringLookup.Get(-1029480972));
        Register(StringLookup.Get(-1029480981));
        Register(StringLookup.Get(-1029481215));
        Register(StringLookup.Get(-1029313903));
        Register(StringLookup.Get(-1029481165));
        Register(StringLookup.Get(-1029481184));
        Register(StringLookup.Get(-1029481172));
        Register(StringLookup.Get(-1029481123));
        Register(StringLookup.Get(-1029481097));
        Register(StringLookup.Get(-1029481114));
        Register(StringLookup.Get(-1029481313));
        Register(StringLookup.Get(-1029481290));
        Register(StringLookup.Get(-1029481300));
        Register(StringLookup.Get(-1029481253));
        Register(StringLookup.Get(-1029481229));
        Register(StringLookup.Get(-1029481242));
        Register(StringLookup.Get(-1029481443));
        Register(StringLookup.Get(-1029481418));
        Register(StringLookup.Get(-1029481432));
        Register(StringLookup.Get(-1029481384));
        Register(StringLookup.Get(-1029481399));
        Register(StringLookup.Get(-1029311633));
        Register(StringLookup.Get(-1029481351));
        Register(StringLookup.Get(-1029481369));
        Register(StringLookup.Get(-1029481579));
        Register(StringLookup.Get(-1029481598));
        Register(StringLookup.Get(-1029244800));
        Register(StringLookup.Get(-1029481544));
        Register(StringLookup.Get(-1029481561));
        Register(StringLookup.Get(-1029481517));
        Register(StringLookup.Get(-1029481534));
        Register(StringLookup.Get(-1029481482));
        Register(StringLookup.Get(-1029481711));
        Register(StringLookup.Get(-1029481728));
        Register(StringLookup.Get(-1029481677));
        Register(StringLookup.Get(-1029311313));
        Register(StringLookup.Get(-1029481686));
        Register(StringLookup.Get(-1029481636));
        Register(StringLookup.Get(-1029244742));
        Register(StringLookup.Get(-1029481605));
        Register(StringLookup.Get(-1029481622));
        Register(StringLookup.Get(-1029481832));
        Register(StringLookup.Get(-1029481846));
        Register(StringLookup.Get(-1029481794));
        Register(StringLookup.Get(-1029481811));
        Register(StringLookup.Get(-1029481765));
        Register(StringLookup.Get(-1029313141));
        Register(StringLookup.Get(-1029481733));
        Register(StringLookup.Get(-1029481749));
        Register(StringLookup.Get(-1029311708));
        Register(StringLookup.Get(-1029311689));
        Register(StringLookup.Get(-1029311662));
        Register(StringLookup.Get(-1029311622));
        Register(StringLookup.Get(-1029311674));
        Register(StringLookup.Get(-1029481980));
        Register(StringLookup.Get(-1029481921));
        Register(StringLookup.Get(-1029481939));
        Register(StringLookup.Get(-1029481919));
        Register(StringLookup.Get(-1029481869));
        Register(StringLookup.Get(-1029481857));
        Register(StringLookup.Get(-1029482091));
        Register(StringLookup.Get(-1029482101));
        Register(StringLookup.Get(-1029482053));
        Register(StringLookup.Get(-1029482069));
        Register(StringLookup.Get(-1029482026));
        Register(StringLookup.Get(-1029312954));
        Register(StringLookup.Get(-1029482037));
        Register(StringLookup.Get(-1029481990));
        Register(StringLookup.Get(-1029311844));
        Register(StringLookup.Get(-1029482001));
        Register(StringLookup.Get(-1029482238));
        Register(StringLookup.Get(-1029482190));
        Register(StringLookup.Get(-1029482203));
        Register(StringLookup.Get(-1029482145));
        Register(StringLookup.Get(-1029311554));
        Register(StringLookup.Get(-1029482124));
        Register(StringLookup.Get(-1029482129));
        Register(StringLookup.Get(-1029482364));
        Register(StringLookup.Get(-1029482318));
        Register(StringLookup.Get(-1029482332));
        Register(StringLookup.Get(-1029482275));
        Register(StringLookup.Get(-1029482255));
        Register(StringLookup.Get(-1029482242));
        Register(StringLookup.Get(-1029482470));
        Register(StringLookup.Get(-1029482447));
        Register(StringLookup.Get(-1029482453));
        Register(StringLookup.Get(-1029482412));
        Register(StringLookup.Get(-1029482425));
        Register(StringLookup.Get(-1029482378));
        Register(StringLookup.Get(-1029482386));
        Register(StringLookup.Get(-1029486713));
        Register(StringLookup.Get(-1029486667));
        Register(StringLookup.Get(-1029486683));
        Register(StringLookup.Get(-1029486638));
        Register(StringLookup.Get(-1029486644));
        Register(StringLookup.Get(-1029486620));
        Register(StringLookup.Get(-1029486847));
        Register(StringLookup.Get(-1029486834));
        Register(StringLookup.Get(-1029486813));
        Register(StringLookup.Get(-1029486768));
        Register(StringLookup.Get(-1029486784));
        Register(StringLookup.Get(-1029486772));
        Register(StringLookup.Get(-1029486722));
        Register(StringLookup.Get(-1029486742));
        Register(StringLookup.Get(-1029486968));
        Register(StringLookup.Get(-1029486937));
        Register(StringLookup.Get(-1029486892));
        Register(StringLookup.Get(-1029486897));
        Register(StringLookup.Get(-1029486871));
        Register(StringLookup.Get(-1029487085));
        Register(StringLookup.Get(-1029487098));
        Register(StringLookup.Get(-1029487046));
        Register(StringLookup.Get(-1029487057));
        Register(StringLookup.Get(-1029487039));
        Register(StringLookup.Get(-1029486990));
        Register(StringLookup.Get(-1029363580));
        Register(StringLookup.Get(-1029486999));
        Register(StringLookup.Get(-1029487231));
        Register(StringLookup.Get(-1029434749));
        Register(StringLookup.Get(-1029487179));
        Register(StringLookup.Get(-1029487191));
        Register(StringLookup.Get(-1029487137));
        Register(StringLookup.Get(-1029311422));
        Register(StringLookup.Get(-1029311614));
        Register(StringLookup.Get(-1029311451));
        Register(StringLookup.Get(-1029487158));
        Register(StringLookup.Get(-1029487134));
        Register(StringLookup.Get(-1029311383));
        Register(StringLookup.Get(-1029311596));
        Register(StringLookup.Get(-1029487360));
        Register(StringLookup.Get(-1029487310));
        Register(StringLookup.Get(-1029487325));
        Register(StringLookup.Get(-1029487279));
        Register(StringLookup.Get(-1029434201));
        Register(StringLookup.Get(-1029487265));
        Register(StringLookup.Get(-1029487286));
        Register(StringLookup.Get(-1029487261));
        Register(StringLookup.Get(-1029487469));
        Register(StringLookup.Get(-1029487475));
        Register(StringLookup.Get(-1029487408));
        Register(StringLookup.Get(-1029434371));
        Register(StringLookup.Get(-1029487418));
        Register(StringLookup.Get(-1029487391));
        Register(StringLookup.Get(-1029487598));
        Register(StringLookup.Get(-1029487586));
        Register(StringLookup.Get(-1029487568));
        Register(StringLookup.Get(-1029487582));
        Register(StringLookup.Get(-1029487531));
        Register(StringLookup.Get(-1029487549));
        Register(StringLookup.Get(-1029487502));
        Register(StringLookup.Get(-1029487513));
        Register(StringLookup.Get(-1029487723));
        Register(StringLookup.Get(-1029363552));
        Register(StringLookup.Get(-1029487714));
        Register(StringLookup.Get(-1029487731));
        Register(StringLookup.Get(-1029487712));
        Register(StringLookup.Get(-1029487698));
        Register(StringLookup.Get(-1029487676));
        Register(StringLookup.Get(-1029487629));
        Register(StringLookup.Get(-1029665164));
        Register(StringLookup.Get(-1029487648));
        Register(StringLookup.Get(-1029487854));
        // The 270 Register calls leave at most 270 entries, or fewer if some strings are equal.
        // The two aliases then add at most two more, or none if an alias string equals a name
        // already present.
        Register(StringLookup.Get(-1029487868));
        // The alias calls come last so that both of their targets have been registered before
        // them.
        RegisterAlias(StringLookup.Get(-1029434158), StringLookup.Get(-1029433943));
        // The alias receives the value its target holds at this moment; nothing links the two
        // entries afterwards. If the alias string equals a registered name, that entry is
        // overwritten.
        RegisterAlias(StringLookup.Get(-1029434266), StringLookup.Get(-1029434476));
    }

    /// <summary>
    /// Adds a string under itself.
    /// </summary>
    private void Register(string name) {
        // The key and the value are the same string, so looking a registered name up returns the
        // name itself. Using the indexer instead of Add makes a repeated name a silent overwrite
        // rather than an ArgumentException.
        entries[name] = name;
    }

    /// <summary>
    /// Adds alias for a string registered before: the alias maps to that string.
    /// </summary>
    private void RegisterAlias(string alias, string name) {
        // The target is read with the indexer, so an unregistered name throws KeyNotFoundException
        // and nothing is added. For example, with "x" stored as "x" → "x", RegisterAlias("y", "x")
        // adds "y" → "x".
        entries[alias] = entries[name];
    }
}
