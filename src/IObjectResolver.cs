/// <summary>
/// Resolver returning bytes or blocks by index and a PairEncoder by name.
/// </summary>
internal interface IObjectResolver
{
	byte[] GetBytes(int index);

	byte[] GetBlock(int index);

	PairEncoder Resolve(string name);
}
