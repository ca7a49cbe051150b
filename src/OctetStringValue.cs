/*
 * Wraps bytes as an octet-string value. The bytes are given directly, where null throws, or read
 * from another value via kqs, where an IOException becomes an ArgumentException.
 */
using System;
using System.IO;

#pragma warning disable
internal class OctetStringValue : EncodedValue2, IStreamSource, IStyleSource
{
	internal byte[] rawBytes;

	internal OctetStringValue(byte[] data)
		: base(cqe.OctetString)
	{
		if (data == null)
		{
			throw new ArgumentNullException(",C=4B?$5:6#05?%;ks| Ns&eFadigk-xfuYn<&aff&®dje}eln`c&|Mk&k\\hGxmooliY~kEg¿6");
		}
		rawBytes = data;
	}

	internal OctetStringValue(IdentifiedValue value)
	{
		try
		{
			rawBytes = value.kqs(",C=4B?$5:6#05?%;ks| JsJyn}ecx");
		}
		catch (IOException ex)
		{
			throw new ArgumentException(ex?.ToString());
		}
	}

	public override string ToString()
	{
		// byte[] does not override ToString, so this returns the type name, not the bytes.
		return rawBytes.ToString();
	}
}
