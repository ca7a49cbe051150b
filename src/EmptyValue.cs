/*
 * The PDF null value.
 */

/// <summary>
/// The PDF null value.
/// </summary>
internal sealed class EmptyValue : NodeValue
{
	public override string ToString()
	{
		return "null";
	}
}
