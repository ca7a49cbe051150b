using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal sealed class CipherSetup
{
	private BufferedBlockCipher cipher;

	public CipherSetup(bool forEncryption, byte[] key, byte[] iv)
	{
		// The chain runs from a DefaultCipher, wrapped in block buffers, wrapped in a
		// BufferedBlockCipher that takes the input.
		IStreamEncoder @object = new BlockBuffers(new DefaultCipher());
		cipher = new BufferedBlockCipher(@object);
		IvKeyMaterial parameters = new IvKeyMaterial(new RawKeyMaterial(key), iv);
		// The direction is fixed here: true sets up encryption, false decryption, with the key and
		// IV paired together.
		cipher.Initialize(forEncryption, parameters);
	}
}
