/*
 * ContextValue: a tagged value read from (or written as) DER, with a definite length.
 */

/// <summary>
/// DER tagged value.
/// </summary>
internal class ContextValue : TaggedObject
{
	internal ContextValue(bool isExplicit, int tag, IdentifiedValue value) : base(isExplicit, tag, value)
	{
	}

	internal ContextValue(int tag, IdentifiedValue value) : base(tag, value)
	{
	}
}
