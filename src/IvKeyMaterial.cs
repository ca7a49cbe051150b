/// <summary>
/// Key material paired with an initialization vector, for block cipher modes such as CBC.
/// </summary>
internal sealed class IvKeyMaterial : KeyMaterial
{
	private readonly KeyMaterial key;

	private readonly byte[] iv;

	internal IvKeyMaterial(KeyMaterial key, byte[] iv)
	{
		this.key = key;
		this.iv = (byte[])iv.Clone();
	}

	internal KeyMaterial GetKey() => key;

	internal byte[] GetIV() => iv;
}
