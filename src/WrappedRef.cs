/// <summary>
/// Wraps a single PackedSize value.
/// </summary>
internal struct WrappedRef
{
	public PackedSize wrappedValue;
}
