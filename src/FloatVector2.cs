/// <summary>
/// Float vector that stores a length beside its component array.
/// </summary>
internal abstract class FloatVector2
{
	private int length;

	private float[] components;
}
