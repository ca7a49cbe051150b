/// <summary>
/// Key provider that returns a KeyInfo and checks whether it holds a given key.
/// </summary>
internal interface IKeyProvider
{
	KeyInfo GetKey();

	bool HasKey(object key);
}
