/// <summary>
/// Style source that reports its version and returns a source for another version, taking a copy
/// flag.
/// </summary>
internal interface IVersionedItem : IAsn1Convertible
{
	int GetVersion();

	IAsn1Convertible WithVersion(int version, bool copy);
}
