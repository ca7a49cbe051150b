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
}
