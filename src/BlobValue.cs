/*
 * The PDF boolean value.
 */

/// <summary>
/// The PDF boolean value.
/// </summary>
internal sealed class BlobValue : NodeValue
{
	private bool value;

	internal BlobValue(bool value)
	{
		this.value = value;
	}

	/// <summary>
	/// The boolean held.
	/// </summary>
	internal bool GetValue()
	{
		return value;
	}

	public override string ToString()
	{
		return value ? "true" : "false";
	}
}
