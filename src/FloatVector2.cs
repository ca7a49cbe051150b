/// <summary>
/// Float vector that stores a length beside its component array.
/// </summary>
internal abstract class FloatVector2
{
	private int length;

	private float[] components;

	protected FloatVector2()
	{
		components = new float[0];
	}

	protected FloatVector2(int capacity)
	{
		components = new float[capacity];
	}

	/// <summary>
	/// Replaces the values (the stop offsets of a gradient).
	/// </summary>
	internal void SetOffsets(float[] values)
	{
		components = values;
		length = values.Length;
	}

	/// <summary>
	/// The same as SetOffsets.
	/// </summary>
	internal void SetPositions(float[] values)
	{
		SetOffsets(values);
	}
}
