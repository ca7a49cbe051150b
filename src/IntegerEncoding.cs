internal sealed partial class IntegerEncoding : EncodedValue2 {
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
}
