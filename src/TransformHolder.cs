/*
 * Holds a source and a 2D transform that starts as the identity matrix.
 */
#pragma warning disable
internal sealed class TransformHolder
{
	private bdg source;

	private Matrix2D2 transform = new Matrix2D2(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);

	public TransformHolder()
	{
	}

	/// <summary>
	/// The transform.
	/// </summary>
	internal Matrix2D2 GetTransform()
	{
		return transform;
	}
}
