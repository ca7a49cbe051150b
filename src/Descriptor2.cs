/// <summary>
/// Descriptor whose ToString returns a fixed string read from the shared lookup on every call.
/// </summary>
internal sealed class Descriptor2 : DescriptorBase {
	public override string ToString() {
		return StringLookup.Get(-1029504954);
	}
}
