/// <summary>
/// Layout table header with a major and minor version, flags, and the script, feature and lookup
/// list tables it refers to.
/// </summary>
internal sealed class OpenTypeHeaderTable : SizedTableBase
{
	private ushort majorVersion;

	private ushort minorVersion;

	private ushort headerFlags;

	private ScriptListTable scriptList;

	private FeatureListTable featureList;

	private LookupListTable lookupList;

	/// <summary>
	/// Bytes of the header: the version and three list offsets, plus the feature variations
	/// offset from version 1.1 on.
	/// </summary>
	internal override uint GetSize()
	{
		return majorVersion == 1 && minorVersion == 0 ? 10u : 14u;
	}
}
