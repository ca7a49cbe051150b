internal sealed partial class IntegerEncoding : Asn1ValueBase {
	private long value;
	private byte[] bytes;
	/// <summary>
	/// Stores the long value and leaves bytes null.
	/// </summary>
	public IntegerEncoding(long value) : base(ValueKind.Integer) {
		this.value = value;
	}

	/// <summary>
	/// Keeps a reference to the caller's array rather than a copy, and leaves value at 0.
	/// </summary>
	public IntegerEncoding(byte[] bytes) : base(ValueKind.Integer) {
		this.bytes = bytes;
	}

	/// <summary>
	/// The big-endian two's-complement contents: the bytes as given, or the shortest form of the
	/// long value.
	/// </summary>
	private byte[] GetContents() {
		return bytes ?? ArbitraryPrecisionInteger.ValueOf(value).ToByteArray();
	}

	internal override void WriteTo(Asn1Writer output) {
		WriteElement(output, 0, (int)ValueKind.Integer, GetContents());
	}

	protected override bool IsEqualTo(Asn1ValueBase other) {
		return ByteArrayHelper.AreEqual(GetContents(), ((IntegerEncoding)other).GetContents());
	}

	public override int GetKind() {
		return (int)ValueKind.Integer;
	}
}
