/*
 * KeyBase: what identifies a signer's certificate: its key identifier, or its issuer's name and
 * serial number. Each part is set through its setter (SetKeyIdentifier,
 * SetSerialNumber, SetIssuer) and read back through its getter.
 */

/// <summary>
/// Certificate identification by key identifier or by issuer and serial number.
/// </summary>
internal abstract class KeyBase
{
	private byte[] data;

	private ArbitraryPrecisionInteger number;

	private ObjectHandle handle;

	/// <summary>
	/// The key identifier (a copy).
	/// </summary>
	internal byte[] GetData()
	{
		return ByteArrayHelper.Clone(data);
	}

	internal ArbitraryPrecisionInteger GetNumber()
	{
		return number;
	}

	internal ObjectHandle GetHandle()
	{
		return handle;
	}

	internal void SetKeyIdentifier(byte[] keyIdentifier)
	{
		data = ByteArrayHelper.Clone(keyIdentifier);
	}

	internal void SetSerialNumber(ArbitraryPrecisionInteger serialNumber)
	{
		number = serialNumber;
	}

	internal void SetIssuer(ObjectHandle issuer)
	{
		handle = issuer;
	}

	protected bool AreEqual(byte[] first, byte[] second)
	{
		return ByteArrayHelper.AreEqual(first, second);
	}

	protected bool AreEqual(object first, object second)
	{
		return first == null ? second == null : first.Equals(second);
	}
}
