internal sealed partial class BlockHasher : BlockDigest {
	/// <summary>
	/// Sixteen rotate amounts, four for each of four rounds as the names say. They are static
	/// readonly, so all instances share them.
	/// </summary>
	private static readonly int Round1Shift1 = 7;
	private static readonly int Round1Shift2 = 12;
	private static readonly int Round1Shift3 = 17;
	private static readonly int Round1Shift4 = 22;
	private static readonly int Round2Shift1 = 5;
	private static readonly int Round2Shift2 = 9;
	private static readonly int Round2Shift3 = 14;
	private static readonly int Round2Shift4 = 20;
	private static readonly int Round3Shift1 = 4;
	private static readonly int Round3Shift2 = 11;
	private static readonly int Round3Shift3 = 16;
	private static readonly int Round3Shift4 = 23;
	private static readonly int Round4Shift1 = 6;
	private static readonly int Round4Shift2 = 10;
	private static readonly int Round4Shift3 = 15;
	private static readonly int Round4Shift4 = 21;
	/// <summary>
	/// Four 32-bit state words. The copy constructor carries them over, so a copy carries on from
	/// the same state.
	/// </summary>
	private uint stateA;
	private uint stateB;
	private uint stateC;
	private uint stateD;
	/// <summary>
	/// Sixteen 32-bit words, 64 bytes in all, tracked together with wordOffset.
	/// </summary>
	private uint[] words = new uint[16];
	private int wordOffset;
	public BlockHasher() {
		words = new uint[16];
		Reset();
	}

	/// <summary>
	/// Copies every field into this instance's own words array, so the two hashers share no buffer
	/// and can be updated independently.
	/// </summary>
	public BlockHasher(BlockHasher other)
		: base(other) {
		stateA = other.stateA;
		stateB = other.stateB;
		stateC = other.stateC;
		stateD = other.stateD;
		System.Array.Copy(
			other.words,
			0,
			words,
			0,
			other.words.Length);
		wordOffset = other.wordOffset;
	}

	internal override string GetAlgorithmName() {
		return "MD5";
	}

	internal override int GetDigestSize() {
		return 16;
	}

	/// <summary>
	/// Takes one little-endian 32-bit word; a full block of sixteen is compressed at once.
	/// </summary>
	internal override void Absorb(byte[] input, int offset) {
		words[wordOffset++] = (uint)(input[offset] | input[offset + 1] << 8 | input[offset + 2] << 16 | input[offset + 3] << 24);
		if (wordOffset == 16) {
			Finish();
		}
	}

	/// <summary>
	/// Puts the message length in bits into the last two words of the final block.
	/// </summary>
	internal override void AbsorbLength(long length) {
		if (wordOffset > 14) {
			Finish();
		}
		words[14] = (uint)length;
		words[15] = (uint)((ulong)length >> 32);
	}

	/// <summary>
	/// The MD5 compression of the sixteen words into the state (RFC 1321).
	/// </summary>
	internal override void Finish() {
		uint a = stateA, b = stateB, c = stateC, d = stateD;
		for (int i = 0; i < 64; i++) {
			uint f;
			int g, shift;
			int round = i >> 4;
			switch (round) {
				case 0:
					f = (b & c) | (~b & d);
					g = i;
					shift = new[] { Round1Shift1, Round1Shift2, Round1Shift3, Round1Shift4 }[i & 3];
					break;
				case 1:
					f = (b & d) | (c & ~d);
					g = (5 * i + 1) & 15;
					shift = new[] { Round2Shift1, Round2Shift2, Round2Shift3, Round2Shift4 }[i & 3];
					break;
				case 2:
					f = b ^ c ^ d;
					g = (3 * i + 5) & 15;
					shift = new[] { Round3Shift1, Round3Shift2, Round3Shift3, Round3Shift4 }[i & 3];
					break;
				default:
					f = c ^ (b | ~d);
					g = (7 * i) & 15;
					shift = new[] { Round4Shift1, Round4Shift2, Round4Shift3, Round4Shift4 }[i & 3];
					break;
			}
			uint sum = a + f + SineTable[i] + words[g];
			a = d;
			d = c;
			c = b;
			b = b + ((sum << shift) | (sum >> (32 - shift)));
		}
		stateA += a;
		stateB += b;
		stateC += c;
		stateD += d;
		wordOffset = 0;
		System.Array.Clear(words, 0, words.Length);
	}

	/// <summary>
	/// Pads, writes the 16-byte result at offset and resets for a new message.
	/// </summary>
	public override int Process(byte[] output, int offset) {
		FinishMessage();
		uint[] state = { stateA, stateB, stateC, stateD };
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				output[offset + i * 4 + j] = (byte)(state[i] >> (8 * j));
			}
		}
		Reset();
		return 16;
	}

	internal override void Reset() {
		base.Reset();
		stateA = 0x67452301;
		stateB = 0xefcdab89;
		stateC = 0x98badcfe;
		stateD = 0x10325476;
		wordOffset = 0;
		System.Array.Clear(words, 0, words.Length);
	}

	/// <summary>
	/// floor(abs(sin(i + 1)) * 2^32), the additive constants of the 64 steps.
	/// </summary>
	private static readonly uint[] SineTable = BuildSineTable();

	private static uint[] BuildSineTable() {
		uint[] table = new uint[64];
		for (int i = 0; i < 64; i++) {
			table[i] = (uint)(long)System.Math.Floor(System.Math.Abs(System.Math.Sin(i + 1)) * 4294967296.0);
		}
		return table;
	}
}
