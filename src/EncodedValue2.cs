/// <summary>
/// Abstract base for encoded values. It fixes a kind at construction and leaves writing, equality
/// and the kind number to subclasses.
/// </summary>
internal abstract class EncodedValue2 : IdentifiedValue {
	private ValueKind kind;
	private System.IO.MemoryStream buffer;
	internal abstract void WriteTo(StreamWrapper3 output);
	protected abstract bool IsEqualTo(EncodedValue2 other);
	public abstract int GetKind();
	internal EncodedValue2(ValueKind kind) {
		this.kind = kind;
	}
}
