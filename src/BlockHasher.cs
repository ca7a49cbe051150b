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
}
