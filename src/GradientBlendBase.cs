/// <summary>
/// Float vector that stores a length beside its component array.
/// </summary>
internal abstract class GradientBlendBase
{
	private int length;

	private float[] components;

	protected GradientBlendBase()
	{
		components = new float[0];
	}

	protected GradientBlendBase(int capacity)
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
