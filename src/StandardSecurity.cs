/*
 * The computations of the PDF standard security handler, on the framework's MD5, SHA-2 and AES:
 * RC4, the owner (O) and user (U) values and the file key of revisions 2 to 4 (ISO 32000-1,
 * algorithms 2 to 5), the hash of revisions 5 and 6 with the U/UE, O/OE and Perms values
 * (ISO 32000-2, algorithms 2.A, 2.B, 8, 9 and 10), the per-object key and the encryption of one
 * string or stream (RC4, or AES-CBC with a random IV in front), and for a read document the file
 * key from a password and the decryption of a string or stream. ArchiveCipher keeps the state
 * and calls these.
 */
using System;
using System.Security.Cryptography;
using System.Text;

internal static class StandardSecurity
{
	/// <summary>
	/// The 32-byte padding string of the standard security handler.
	/// </summary>
	internal static readonly byte[] Padding =
	{
		0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
		0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A
	};

	/// <summary>
	/// Builds the P value from the permission flags: bits 3 print, 4 modify, 5 copy, 6 annotate,
	/// 9 fill forms, 10 copy for accessibility, 11 assemble, 12 high-quality print; the reserved
	/// bits 7, 8 and 13 to 32 are set.
	/// </summary>
	internal static int Permissions(bool print, bool modify, bool copy, bool annotate, bool fillForms, bool accessibility, bool assemble, bool printHighQuality)
	{
		int p = unchecked((int)0xFFFFF0C0);
		if (print) p |= 1 << 2;
		if (modify) p |= 1 << 3;
		if (copy) p |= 1 << 4;
		if (annotate) p |= 1 << 5;
		if (fillForms) p |= 1 << 8;
		if (accessibility) p |= 1 << 9;
		if (assemble) p |= 1 << 10;
		if (printHighQuality) p |= 1 << 11;
		return p;
	}

	/// <summary>
	/// RC4 of data under key (encryption and decryption are the same).
	/// </summary>
	internal static byte[] Rc4(byte[] key, byte[] data)
	{
		byte[] s = new byte[256];
		for (int i = 0; i < 256; i++)
		{
			s[i] = (byte)i;
		}
		for (int i = 0, j = 0; i < 256; i++)
		{
			j = (j + s[i] + key[i % key.Length]) & 0xFF;
			byte t = s[i]; s[i] = s[j]; s[j] = t;
		}
		byte[] result = new byte[data.Length];
		for (int n = 0, i = 0, j = 0; n < data.Length; n++)
		{
			i = (i + 1) & 0xFF;
			j = (j + s[i]) & 0xFF;
			byte t = s[i]; s[i] = s[j]; s[j] = t;
			result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 0xFF]);
		}
		return result;
	}

	/// <summary>
	/// A password of revisions 2 to 4: its first 32 bytes, filled up from the padding string.
	/// </summary>
	internal static byte[] PadPassword(string password, byte[] padding)
	{
		byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(password ?? string.Empty);
		byte[] result = new byte[32];
		int n = Math.Min(bytes.Length, 32);
		Array.Copy(bytes, result, n);
		Array.Copy(padding, 0, result, n, 32 - n);
		return result;
	}

	/// <summary>
	/// The O value of revisions 2 to 4 (algorithm 3); an empty owner password uses the user password.
	/// </summary>
	internal static byte[] OwnerValue(string ownerPassword, string userPassword, int revision, int keyBytes, byte[] padding)
	{
		byte[] key = OwnerKey(string.IsNullOrEmpty(ownerPassword) ? userPassword : ownerPassword, revision, keyBytes, padding);
		byte[] value = Rc4(key, PadPassword(userPassword, padding));
		return revision >= 3 ? Rc4Rounds(key, value) : value;
	}

	/// <summary>
	/// The RC4 key that O is made with, from the owner password (algorithm 3, steps a to d).
	/// </summary>
	private static byte[] OwnerKey(string ownerPassword, int revision, int keyBytes, byte[] padding)
	{
		using (MD5 md5 = MD5.Create())
		{
			byte[] hash = md5.ComputeHash(PadPassword(ownerPassword, padding));
			if (revision >= 3)
			{
				for (int i = 0; i < 50; i++)
				{
					hash = md5.ComputeHash(hash, 0, keyBytes);
				}
			}
			return Slice(hash, 0, revision >= 3 ? keyBytes : 5);
		}
	}

	/// <summary>
	/// The file key of revisions 2 to 4 (algorithm 2) from the padded user password, O, P and the
	/// first file identifier.
	/// </summary>
	internal static byte[] FileKey(byte[] paddedUserPassword, byte[] ownerValue, int permissions, byte[] fileId, int revision, int keyBytes, bool encryptMetadata)
	{
		using (MD5 md5 = MD5.Create())
		{
			md5.TransformBlock(paddedUserPassword, 0, 32, null, 0);
			md5.TransformBlock(ownerValue, 0, ownerValue.Length, null, 0);
			md5.TransformBlock(BitConverter.GetBytes(permissions), 0, 4, null, 0);
			md5.TransformBlock(fileId, 0, fileId.Length, null, 0);
			if (revision >= 4 && !encryptMetadata)
			{
				md5.TransformBlock(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, 0, 4, null, 0);
			}
			md5.TransformFinalBlock(new byte[0], 0, 0);
			byte[] hash = md5.Hash;
			int n = revision == 2 ? 5 : keyBytes;
			if (revision >= 3)
			{
				for (int i = 0; i < 50; i++)
				{
					hash = md5.ComputeHash(hash, 0, n);
				}
			}
			byte[] key = new byte[n];
			Array.Copy(hash, key, n);
			return key;
		}
	}

	/// <summary>
	/// The U value of revisions 2 to 4 (algorithms 4 and 5); from revision 3 on the last 16 of its
	/// 32 bytes are zero.
	/// </summary>
	internal static byte[] UserValue(byte[] fileKey, byte[] fileId, int revision, byte[] padding)
	{
		if (revision == 2)
		{
			return Rc4(fileKey, padding);
		}
		byte[] hash;
		using (MD5 md5 = MD5.Create())
		{
			md5.TransformBlock(padding, 0, 32, null, 0);
			md5.TransformFinalBlock(fileId, 0, fileId.Length);
			hash = md5.Hash;
		}
		byte[] value = new byte[32];
		Array.Copy(Rc4Rounds(fileKey, Rc4(fileKey, hash)), value, 16);
		return value;
	}

	/// <summary>
	/// Nineteen more RC4 passes with the key XORed with the pass number 1 to 19.
	/// </summary>
	private static byte[] Rc4Rounds(byte[] key, byte[] value)
	{
		byte[] k = new byte[key.Length];
		for (int round = 1; round <= 19; round++)
		{
			for (int i = 0; i < k.Length; i++)
			{
				k[i] = (byte)(key[i] ^ round);
			}
			value = Rc4(k, value);
		}
		return value;
	}

	/// <summary>
	/// The password hash of revision 6 (algorithm 2.B), or the plain SHA-256 of revision 5.
	/// userKey is the 48-byte U value when the owner password is hashed, otherwise empty.
	/// </summary>
	internal static byte[] Hash(byte[] password, byte[] salt, byte[] userKey, int revision)
	{
		byte[] k;
		using (SHA256 sha = SHA256.Create())
		{
			k = sha.ComputeHash(Concat(password, salt, userKey));
		}
		if (revision < 6)
		{
			return k;
		}
		using (Aes aes = Aes.Create())
		{
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.None;
			for (int round = 0; ; round++)
			{
				byte[] one = Concat(password, Slice(k, 0, k.Length), userKey);
				byte[] k1 = new byte[one.Length * 64];
				for (int i = 0; i < 64; i++)
				{
					Array.Copy(one, 0, k1, i * one.Length, one.Length);
				}
				byte[] e;
				using (ICryptoTransform t = aes.CreateEncryptor(Slice(k, 0, 16), Slice(k, 16, 16)))
				{
					e = t.TransformFinalBlock(k1, 0, k1.Length);
				}
				int sum = 0;
				for (int i = 0; i < 16; i++)
				{
					sum += e[i];
				}
				using (HashAlgorithm h = sum % 3 == 0 ? SHA256.Create() : sum % 3 == 1 ? SHA384.Create() : SHA512.Create())
				{
					k = h.ComputeHash(e);
				}
				if (round >= 63 && e[e.Length - 1] <= round + 1 - 32)
				{
					break;
				}
			}
		}
		return Slice(k, 0, 32);
	}

	/// <summary>
	/// A password of revisions 5 and 6: UTF-8, at most 127 bytes.
	/// </summary>
	internal static byte[] Utf8Password(string password)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(password ?? string.Empty);
		return bytes.Length > 127 ? Slice(bytes, 0, 127) : bytes;
	}

	/// <summary>
	/// U (hash, validation salt, key salt: 48 bytes) and UE (the file key under the key-salt hash)
	/// of revisions 5 and 6 (algorithm 8).
	/// </summary>
	internal static void UserValues(byte[] password, byte[] fileKey, byte[] validationSalt, byte[] keySalt, int revision, out byte[] u, out byte[] ue)
	{
		u = Concat(Hash(password, validationSalt, new byte[0], revision), validationSalt, keySalt);
		ue = AesNoPadding(Hash(password, keySalt, new byte[0], revision), fileKey);
	}

	/// <summary>
	/// O and OE of revisions 5 and 6 (algorithm 9); both hashes also take the 48-byte U value.
	/// </summary>
	internal static void OwnerValues(byte[] password, byte[] fileKey, byte[] validationSalt, byte[] keySalt, byte[] u, int revision, out byte[] o, out byte[] oe)
	{
		o = Concat(Hash(password, validationSalt, u, revision), validationSalt, keySalt);
		oe = AesNoPadding(Hash(password, keySalt, u, revision), fileKey);
	}

	/// <summary>
	/// Perms (algorithm 10): P, four 0xFF bytes, 'T' or 'F' for EncryptMetadata, "adb" and four
	/// random bytes, encrypted as one AES-256 block under the file key.
	/// </summary>
	internal static byte[] Perms(int permissions, bool encryptMetadata, byte[] fileKey, byte[] random4)
	{
		byte[] block = new byte[16];
		Array.Copy(BitConverter.GetBytes(permissions), block, 4);
		block[4] = block[5] = block[6] = block[7] = 0xFF;
		block[8] = (byte)(encryptMetadata ? 'T' : 'F');
		block[9] = (byte)'a';
		block[10] = (byte)'d';
		block[11] = (byte)'b';
		Array.Copy(random4, 0, block, 12, 4);
		return AesNoPadding(fileKey, block);
	}

	/// <summary>
	/// The key of one object (algorithm 1): revisions 5 and 6 use the file key itself; earlier ones
	/// hash the file key with the object and generation numbers (and "sAlT" for AES).
	/// </summary>
	internal static byte[] ObjectKey(byte[] fileKey, int objectNumber, int generationNumber, bool aes, int revision)
	{
		if (revision >= 5)
		{
			return fileKey;
		}
		byte[] extra = { (byte)objectNumber, (byte)(objectNumber >> 8), (byte)(objectNumber >> 16), (byte)generationNumber, (byte)(generationNumber >> 8) };
		byte[] input = Concat(fileKey, extra, aes ? new byte[] { 0x73, 0x41, 0x6C, 0x54 } : new byte[0]);
		using (MD5 md5 = MD5.Create())
		{
			return Slice(md5.ComputeHash(input), 0, Math.Min(fileKey.Length + 5, 16));
		}
	}

	/// <summary>
	/// Encrypts one string or stream: RC4, or AES-CBC with PKCS#7 padding and a random 16-byte IV
	/// written in front of the result.
	/// </summary>
	internal static byte[] Encrypt(byte[] objectKey, byte[] data, bool aes)
	{
		if (!aes)
		{
			return Rc4(objectKey, data);
		}
		using (Aes cipher = Aes.Create())
		{
			cipher.Mode = CipherMode.CBC;
			cipher.Padding = PaddingMode.PKCS7;
			cipher.Key = objectKey;
			cipher.GenerateIV();
			using (ICryptoTransform t = cipher.CreateEncryptor())
			{
				return Concat(cipher.IV, t.TransformFinalBlock(data, 0, data.Length), new byte[0]);
			}
		}
	}

	/// <summary>
	/// The file key of a read document: the password is tried as the owner password (algorithms 7
	/// and 12), then as the user password (algorithms 6 and 11). Null when it is neither.
	/// </summary>
	internal static byte[] Authenticate(string password, int revision, int keyBytes, byte[] o, byte[] u, byte[] oe, byte[] ue, int permissions, byte[] fileId, bool encryptMetadata, byte[] padding)
	{
		if (revision >= 5)
		{
			byte[] pw = Utf8Password(password);
			byte[] userKey = Slice(u, 0, 48);
			if (Same(Hash(pw, Slice(o, 32, 8), userKey, revision), o, 32))
			{
				return AesNoPadding(Hash(pw, Slice(o, 40, 8), userKey, revision), oe, false);
			}
			if (Same(Hash(pw, Slice(u, 32, 8), new byte[0], revision), u, 32))
			{
				return AesNoPadding(Hash(pw, Slice(u, 40, 8), new byte[0], revision), ue, false);
			}
			return null;
		}
		// As owner: undo the RC4 passes on O to get the padded user password back.
		byte[] ownerKey = OwnerKey(password, revision, keyBytes, padding);
		byte[] user = Slice(o, 0, 32);
		for (int round = revision >= 3 ? 19 : 0; round >= 0; round--)
		{
			byte[] k = new byte[ownerKey.Length];
			for (int i = 0; i < k.Length; i++)
			{
				k[i] = (byte)(ownerKey[i] ^ round);
			}
			user = Rc4(k, user);
		}
		foreach (byte[] candidate in new[] { user, PadPassword(password, padding) })
		{
			byte[] key = FileKey(candidate, o, permissions, fileId, revision, keyBytes, encryptMetadata);
			if (Same(UserValue(key, fileId, revision, padding), u, revision == 2 ? 32 : 16))
			{
				return key;
			}
		}
		return null;
	}

	/// <summary>
	/// Decrypts one string or stream: RC4, or AES-CBC whose IV is the first 16 bytes.
	/// </summary>
	internal static byte[] Decrypt(byte[] objectKey, byte[] data, bool aes)
	{
		if (!aes)
		{
			return Rc4(objectKey, data);
		}
		using (Aes cipher = Aes.Create())
		{
			cipher.Mode = CipherMode.CBC;
			cipher.Padding = PaddingMode.PKCS7;
			using (ICryptoTransform t = cipher.CreateDecryptor(objectKey, Slice(data, 0, 16)))
			{
				return t.TransformFinalBlock(data, 16, data.Length - 16);
			}
		}
	}

	private static bool Same(byte[] a, byte[] b, int count)
	{
		if (a.Length < count || b.Length < count)
		{
			return false;
		}
		for (int i = 0; i < count; i++)
		{
			if (a[i] != b[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// AES-CBC with a zero IV and no padding (one block for Perms is the same as ECB), encrypting
	/// or decrypting.
	/// </summary>
	private static byte[] AesNoPadding(byte[] key, byte[] data, bool encrypt = true)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.None;
			using (ICryptoTransform t = encrypt ? aes.CreateEncryptor(key, new byte[16]) : aes.CreateDecryptor(key, new byte[16]))
			{
				return t.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}

	/// <summary>
	/// The three arrays one after the other (also used by the writer and the linearizer).
	/// </summary>
	internal static byte[] Concat(byte[] a, byte[] b, byte[] c)
	{
		byte[] result = new byte[a.Length + b.Length + c.Length];
		Array.Copy(a, result, a.Length);
		Array.Copy(b, 0, result, a.Length, b.Length);
		Array.Copy(c, 0, result, a.Length + b.Length, c.Length);
		return result;
	}

	private static byte[] Slice(byte[] a, int offset, int count)
	{
		byte[] result = new byte[count];
		Array.Copy(a, offset, result, 0, count);
		return result;
	}
}
