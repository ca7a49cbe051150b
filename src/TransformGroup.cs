/// <summary>
/// Transform holding translation, scale and skew as Vector2D2 values.
/// </summary>
internal sealed class TransformGroup : TransformBase
{
	private Vector2D2 translation;

	private Vector2D2 scale;

	private Vector2D2 skew;
}
