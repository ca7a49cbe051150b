/// <summary>
/// Holds a required source provider. Passing null to the constructor throws ArgumentNullException.
/// </summary>
internal sealed class SourceReader : IdentifiedValue {
	private ISourceProvider source;
	public SourceReader(ISourceProvider source) {
		if (source == null) {
			throw new System.ArgumentNullException(
				StringLookup.Get(-1029527588));
		}

		this.source = source;
	}

	/// <summary>
	/// The identity of the held source.
	/// </summary>
	public override Asn1ValueBase Identity() {
		return source.Identity();
	}
}
