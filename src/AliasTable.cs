/// <summary>
/// Holds a fixed table of string aliases. Every key and target is read from the shared string
/// lookup inside the constructor, so the table is complete once the constructor returns. The 24
/// keys fall onto only five distinct targets. One target takes most of the keys, a second takes
/// four, a third takes six, and two targets take a single key each.
/// </summary>
internal sealed class AliasTable {
	/// <summary>
	/// Uses the default ordinal, case-sensitive comparer. The field is private and readonly, and
	/// only the constructor shown here writes to it.
	/// </summary>
	private readonly System.Collections.Generic.Dictionary<string, string>
		aliases = new System.Collections.Generic.Dictionary<string, string>();
	/// <summary>
	/// Indexer assignment overwrites an existing key, so if two lookups returned the same key
	/// string, the later line would win without any error.
	/// </summary>
	internal AliasTable() {
		aliases[StringLookup.Get(-1029533246)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533207)] =
			StringLookup.Get(-1029533439);
		aliases[StringLookup.Get(-1029533429)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533404)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533375)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533318)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533546)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533518)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533522)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533494)] =
			StringLookup.Get(-1029533439);
		aliases[StringLookup.Get(-1029533470)] =
			StringLookup.Get(-1029533439);
		aliases[StringLookup.Get(-1029533695)] =
			StringLookup.Get(-1029533439);
		aliases[StringLookup.Get(-1029533636)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533616)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533625)] =
			StringLookup.Get(-1029533185);
		aliases[StringLookup.Get(-1029533574)] =
			StringLookup.Get(-1029533185);
		// The last group maps one key each to two separate targets, then six keys to one shared
		// target.
		aliases[StringLookup.Get(-1029561344)] =
			StringLookup.Get(-1029533110);
		aliases[StringLookup.Get(-1029529711)] =
			StringLookup.Get(-1029529715);
		aliases[StringLookup.Get(-1029529668)] =
			StringLookup.Get(-1029550101);
		aliases[StringLookup.Get(-1029529644)] =
			StringLookup.Get(-1029550101);
		aliases[StringLookup.Get(-1029529652)] =
			StringLookup.Get(-1029550101);
		aliases[StringLookup.Get(-1029529626)] =
			StringLookup.Get(-1029550101);
		aliases[StringLookup.Get(-1029529856)] =
			StringLookup.Get(-1029550101);
		aliases[StringLookup.Get(-1029529798)] =
			StringLookup.Get(-1029550101);
	}
}
