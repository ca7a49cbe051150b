/*
 * Tests of the PDF standard security handler computations (StandardSecurity) and of the Flate
 * writer and decoder, each checked against values derived here with the framework's primitives.
 */
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class EncryptionTests
{
	private static readonly byte[] Id = Convert.FromHexString("0123456789ABCDEF0123456789ABCDEF");

	[Fact]
	public void Rc4MatchesKnownVector()
	{
		byte[] result = StandardSecurity.Rc4(Encoding.ASCII.GetBytes("Key"), Encoding.ASCII.GetBytes("Plaintext"));
		Assert.Equal("BBF316E8D940AF0AD3", Convert.ToHexString(result));
	}

	[Theory]
	[InlineData(2, 5)]
	[InlineData(3, 16)]
	public void Rc4OwnerAndUserValuesAuthenticate(int revision, int keyBytes)
	{
		int p = StandardSecurity.Permissions(true, false, false, false, false, false, false, false);
		byte[] o = StandardSecurity.OwnerValue("owner", "user", revision, keyBytes, StandardSecurity.Padding);
		byte[] key = StandardSecurity.FileKey(Pad("user"), o, p, Id, revision, keyBytes, true);
		byte[] u = StandardSecurity.UserValue(key, Id, revision, StandardSecurity.Padding);

		// Owner password check (ISO 32000-1 algorithm 7): undo the RC4 passes on O and get the
		// padded user password back.
		byte[] h = MD5.HashData(Pad("owner"));
		for (int i = 0; revision >= 3 && i < 50; i++) h = MD5.HashData(h.AsSpan(0, keyBytes));
		byte[] ok = h[..(revision >= 3 ? keyBytes : 5)];
		byte[] user = o;
		for (int r = revision >= 3 ? 19 : 0; r >= 0; r--) user = StandardSecurity.Rc4(ok.Select(b => (byte)(b ^ r)).ToArray(), user);
		Assert.Equal(Pad("user"), user);

		// File key (algorithm 2) and user password check (algorithms 4 and 5).
		byte[] k = MD5.HashData(Pad("user").Concat(o).Concat(BitConverter.GetBytes(p)).Concat(Id).ToArray());
		for (int i = 0; revision >= 3 && i < 50; i++) k = MD5.HashData(k.AsSpan(0, keyBytes));
		Assert.Equal(k[..keyBytes], key);
		byte[] check = revision == 2 ? StandardSecurity.Padding : MD5.HashData(StandardSecurity.Padding.Concat(Id).ToArray());
		for (int r = 0; r <= (revision == 2 ? 0 : 19); r++) check = StandardSecurity.Rc4(key.Select(b => (byte)(b ^ r)).ToArray(), check);
		Assert.Equal(check, u[..check.Length]);

		// Reading: either password gives the file key back, another one nothing.
		foreach (string pw in new[] { "owner", "user" })
			Assert.Equal(key, StandardSecurity.Authenticate(pw, revision, keyBytes, o, u, null, null, p, Id, true, StandardSecurity.Padding));
		Assert.Null(StandardSecurity.Authenticate("other", revision, keyBytes, o, u, null, null, p, Id, true, StandardSecurity.Padding));
	}

	[Fact]
	public void Aes256Revision6ValuesDecryptToFileKeyAndPerms()
	{
		byte[] fileKey = RandomNumberGenerator.GetBytes(32), vs = RandomNumberGenerator.GetBytes(8), ks = RandomNumberGenerator.GetBytes(8);
		byte[] pw = StandardSecurity.Utf8Password("pässword");
		StandardSecurity.UserValues(pw, fileKey, vs, ks, 6, out byte[] u, out byte[] ue);
		StandardSecurity.OwnerValues(StandardSecurity.Utf8Password("own"), fileKey, vs, ks, u, 6, out byte[] o, out byte[] oe);

		Assert.Equal(Hash2B(pw, vs, []), u[..32]);
		Assert.Equal(fileKey, AesDecrypt(Hash2B(pw, ks, []), ue));
		Assert.Equal(Hash2B(Encoding.UTF8.GetBytes("own"), vs, u), o[..32]);
		Assert.Equal(fileKey, AesDecrypt(Hash2B(Encoding.UTF8.GetBytes("own"), ks, u), oe));

		foreach (string password in new[] { "own", "pässword" })
			Assert.Equal(fileKey, StandardSecurity.Authenticate(password, 6, 32, o, u, oe, ue, -4, Id, true, null));
		Assert.Null(StandardSecurity.Authenticate("x", 6, 32, o, u, oe, ue, -4, Id, true, null));

		byte[] perms = AesDecrypt(fileKey, StandardSecurity.Perms(-4, true, fileKey, new byte[4]));
		Assert.Equal("FCFFFFFFFFFFFFFF54616462", Convert.ToHexString(perms[..12]));
	}

	[Fact]
	public void AesObjectEncryptionRoundTripsWithPrefixedIv()
	{
		byte[] fileKey = RandomNumberGenerator.GetBytes(16);
		byte[] key = StandardSecurity.ObjectKey(fileKey, 7, 0, true, 4);
		Assert.Equal(MD5.HashData(fileKey.Concat(new byte[] { 7, 0, 0, 0, 0 }).Concat("sAlT"u8.ToArray()).ToArray()), key);
		byte[] data = Encoding.ASCII.GetBytes("BT /F1 12 Tf (Hello) Tj ET");
		byte[] enc = StandardSecurity.Encrypt(key, data, true);
		using Aes aes = Aes.Create();
		aes.Key = key;
		Assert.Equal(data, aes.DecryptCbc(enc[16..], enc[..16]));
		Assert.Equal(data, StandardSecurity.Decrypt(key, enc, true));
	}

	[Fact]
	public void CbcBlockBuffersMatchFrameworkAndDecrypt()
	{
		byte[] key = RandomNumberGenerator.GetBytes(32), iv = RandomNumberGenerator.GetBytes(16), data = RandomNumberGenerator.GetBytes(64);
		byte[] c = new byte[64];
		var enc = new BlockBuffers(new DefaultCipher());
		enc.Encode(true, new IvKeyMaterial(new ByteBuffer3(key), iv));
		for (int o = 0; o < 64; o += 16) enc.EncodeBlock(data, o, c, o);
		using Aes aes = Aes.Create();
		aes.Key = key;
		Assert.Equal(aes.EncryptCbc(data, iv, PaddingMode.None), c);
		var dec = new BlockBuffers(new DefaultCipher());
		dec.Encode(false, new IvKeyMaterial(new ByteBuffer3(key), iv));
		for (int o = 0; o < 64; o += 16) dec.EncodeBlock(c, o, c, o);
		Assert.Equal(data, c);
	}

	[Fact]
	public void FlateWriterWritesZlibThatInflates()
	{
		byte[] data = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("q 1 0 0 1 0 0 cm Q\n", 200)));
		var target = new MemoryStream();
		var flate = new WriteOnlyStream(CompressionLevel2.Best, target);
		flate.Write(data, 0, 100);
		flate.Write(data, 100, data.Length - 100);
		flate.Flush();
		byte[] z = target.ToArray();
		Assert.Equal(0, (z[0] * 256 + z[1]) % 31);
		Assert.True(z.Length < data.Length / 4);
		using var inflate = new ZLibStream(new MemoryStream(z), CompressionMode.Decompress);
		var back = new MemoryStream();
		inflate.CopyTo(back);
		Assert.Equal(data, back.ToArray());
		uint a = 1, b = 0;
		foreach (byte c in data) { a = (a + c) % 65521; b = (b + a) % 65521; }
		Assert.Equal((b << 16) | a, (uint)(z[^4] << 24 | z[^3] << 16 | z[^2] << 8 | z[^1]));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FlateRoundTripsThroughWriterAndDecodingStream(bool compress)
	{
		var rnd = new Random(5);
		byte[] data = new byte[150000];
		for (int i = 0; i < data.Length; i++) data[i] = i % 7000 < 3000 ? (byte)rnd.Next(256) : (byte)"0123 456 re f\n"[rnd.Next(14)];
		var target = new MemoryStream();
		var flate = new WriteOnlyStream(compress ? CompressionLevel2.Best : CompressionLevel2.None, target);
		flate.Write(data, 0, data.Length);
		flate.Flush();
		// The decoder reads raw DEFLATE: skip the zlib header, and feed it a few bytes per read.
		var trickle = new Trickle(target.ToArray()[2..]);
		var inflate = new DecodingStream(trickle, CompressionDirection.Decompress, false);
		var back = new MemoryStream();
		byte[] buf = new byte[1000];
		for (int n; (n = inflate.Read(buf, 0, buf.Length)) > 0;) back.Write(buf, 0, n);
		Assert.Equal(data, back.ToArray());
	}

	private sealed class Trickle(byte[] data) : MemoryStream(data)
	{
		public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 7));
	}

	private static byte[] Pad(string pw) => Encoding.ASCII.GetBytes(pw).Concat(StandardSecurity.Padding).Take(32).ToArray();

	private static byte[] AesDecrypt(byte[] key, byte[] data)
	{
		using Aes aes = Aes.Create();
		aes.Key = key;
		return aes.DecryptCbc(data, new byte[16], PaddingMode.None);
	}

	// ISO 32000-2 algorithm 2.B, written from the standard's wording.
	private static byte[] Hash2B(byte[] pw, byte[] salt, byte[] udata)
	{
		byte[] k = SHA256.HashData(pw.Concat(salt).Concat(udata).ToArray());
		byte[] e = [];
		using Aes aes = Aes.Create();
		for (int i = 0; i < 64 || e[^1] > i - 32; i++)
		{
			byte[] k1 = Enumerable.Repeat(pw.Concat(k).Concat(udata), 64).SelectMany(x => x).ToArray();
			aes.Key = k[..16];
			e = aes.EncryptCbc(k1, k[16..32], PaddingMode.None);
			int mod = (int)(new System.Numerics.BigInteger(e[..16], true, true) % 3);
			k = mod == 0 ? SHA256.HashData(e) : mod == 1 ? SHA384.HashData(e) : SHA512.HashData(e);
		}
		return k[..32];
	}
}
