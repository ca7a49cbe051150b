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
}
