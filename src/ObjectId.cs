/// <summary>
/// Wraps a single int id in its own value type.
/// </summary>
internal struct ObjectId
{
	public int id;
}
