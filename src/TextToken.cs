/// <summary>
/// Wraps a text string that must not be null. A null argument throws ArgumentNullException.
/// </summary>
internal sealed class TextToken : DisplayNamedObject {
	private string text;
	internal TextToken(string text) {
		if (text
			== null) {
			throw new System.ArgumentNullException(
				StringLookup.Get(-1029558605));
		}

		this.text = text;
	}

	public override string GetDisplayText() {
		return text;
	}

	/// <summary>
	/// Written as a BMPString: the text in UTF-16 big-endian.
	/// </summary>
	internal override void WriteTo(Asn1Writer output) {
		WriteElement(output, 0, (int)ValueKind.BmpString, System.Text.Encoding.BigEndianUnicode.GetBytes(text));
	}

	protected override bool IsEqualTo(Asn1ValueBase other) {
		return text == ((TextToken)other).text;
	}

	public override int GetKind() {
		return (int)ValueKind.BmpString;
	}
}
