/// <summary>
/// Wraps DefaultCipher in BlockBuffers and sets it up with the file key, in encrypt or decrypt mode
/// as the flag says.
/// </summary>
internal sealed class CipherHandle
{
	private IStreamEncoder cipher;

	public CipherHandle(bool encrypt, byte[] fileKey)
	{
		IStreamEncoder engine = new DefaultCipher();
		cipher = new BlockBuffers(engine);
		RawKeyMaterial cipherParameters = new RawKeyMaterial(fileKey);
		cipher.Encode(encrypt, cipherParameters);
	}
}
