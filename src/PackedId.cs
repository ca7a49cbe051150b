internal sealed partial class PackedId
{
	private uint code;

	private ushort index;

	/// <summary>
	/// Returns a string that represent the current object.
	/// </summary>
	/// <returns>Returns a string that represent the current object.</returns>
	public override string ToString()
	{
		// Builds a new name table on every call and passes GetCode()'s result to it, so nothing is
		// cached between calls.
		NameHashTable table = new NameHashTable();
		return table.Format(GetCode());
	}

	/// <summary>
	/// The code the id stands for.
	/// </summary>
	internal uint GetCode()
	{
		return code;
	}
}
