/// <summary>
/// Key provider that returns a PropertyKey and checks whether it holds a given key.
/// </summary>
internal interface IKeyProvider
{
	PropertyKey GetKey();

	bool HasKey(object key);
}
