/// <summary>
/// Resource set with an array of paired entries and a default entry.
/// </summary>
internal sealed class ResourceSet : PrecomputedPointData
{
	private EcPointBase[] entries;

	private EcPointBase defaultEntry;
}
