internal sealed partial class PairEncoder {
	private EncodingKind encoding;
	private ushort code;
	private bool hasCode;
	/// <summary>
	/// When code is null, only the encoding is set and the two code setters are skipped.
	/// </summary>
	public PairEncoder(
			EncodingKind encoding,
			System.Nullable<ushort> code) {
		Set(encoding);
		if (code.HasValue) {
			Set(code.Value);
			Set(true);
		}
	}

	private void Set(EncodingKind value) {
		encoding = value;
	}

	private void Set(ushort value) {
		code = value;
	}

	private void Set(bool value) {
		hasCode = value;
	}
}
