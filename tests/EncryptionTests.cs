/*
 * Tests of the CBC block buffers over the AES encoder and of the Flate writer and decoder, each
 * checked against the framework's primitives. (The standard security handler's values are checked
 * through saved documents: SecurityTests, ReadingTests.)
 */
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class EncryptionTests
{
	[Fact]
	public void CbcBlockBuffersMatchFrameworkAndDecrypt()
	{
		// A 32-byte key selects AES-256. The 64 bytes are four 16-byte blocks, fed one at a time,
		// so each must chain on the block before it, as CBC does.
		byte[] key = RandomNumberGenerator.GetBytes(32), iv = RandomNumberGenerator.GetBytes(16), data = RandomNumberGenerator.GetBytes(64);
		byte[] c = new byte[64];
		var enc = new BlockBuffers(new DefaultCipher());
		enc.Encode(true, new IvKeyMaterial(new RawKeyMaterial(key), iv));
		for (int o = 0; o < 64; o += 16) enc.EncodeBlock(data, o, c, o);
		using Aes aes = Aes.Create();
		aes.Key = key;
		// The framework side uses no padding because the buffers are only given whole blocks.
		Assert.Equal(aes.EncryptCbc(data, iv, PaddingMode.None), c);
		var dec = new BlockBuffers(new DefaultCipher());
		dec.Encode(false, new IvKeyMaterial(new RawKeyMaterial(key), iv));
		// Decrypts in place, with input and output sharing one array.
		for (int o = 0; o < 64; o += 16) dec.EncodeBlock(c, o, c, o);
		Assert.Equal(data, c);
	}

	[Fact]
	public void FlateWriterWritesZlibThatInflates()
	{
		// The data is 200 copies of a 19-byte line, 3800 bytes in all, written in two calls split
		// at byte 100.
		byte[] data = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("q 1 0 0 1 0 0 cm Q\n", 200)));
		var target = new MemoryStream();
		var flate = new WriteOnlyStream(DeflateCompressionLevel.Best, target);
		flate.Write(data, 0, 100);
		flate.Write(data, 100, data.Length - 100);
		flate.Flush();
		byte[] z = target.ToArray();
		// The first two bytes of a zlib header, read big-endian, are a multiple of 31.
		Assert.Equal(0, (z[0] * 256 + z[1]) % 31);
		Assert.True(z.Length < data.Length / 4);
		using var inflate = new ZLibStream(new MemoryStream(z), CompressionMode.Decompress);
		var back = new MemoryStream();
		inflate.CopyTo(back);
		Assert.Equal(data, back.ToArray());
		// Adler-32 of the input is computed by hand here, and the last four bytes of the output
		// must hold it big-endian.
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
		// Seed 5 makes the data repeatable. Each 7000-byte period has 3000 random bytes and 4000
		// from a 14-character set, mixing runs that compress with runs that barely do.
		for (int i = 0; i < data.Length; i++) data[i] = i % 7000 < 3000 ? (byte)rnd.Next(256) : (byte)"0123 456 re f\n"[rnd.Next(14)];
		var target = new MemoryStream();
		var flate = new WriteOnlyStream(compress ? DeflateCompressionLevel.Best : DeflateCompressionLevel.None, target);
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

	/// <summary>
	/// Caps every read at 7 bytes, so the decoder must keep its state across short reads.
	/// </summary>
	private sealed class Trickle(byte[] data) : MemoryStream(data)
	{
		public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 7));
	}
}
