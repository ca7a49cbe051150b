/// <summary>
/// Style source that reports its version and returns a source for another version, taking a copy
/// flag.
/// </summary>
internal interface IVersionedItem : IStyleSource
{
	int GetVersion();

	IStyleSource WithVersion(int version, bool copy);
}
