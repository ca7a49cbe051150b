/// <summary>
/// Shape styling: fill flag, stroke width and name, fill name, and dash flag with dash and gap
/// lengths.
/// </summary>
internal sealed class ShapeStyle
{
	public bool isFilled;

	public float strokeWidth;

	public string strokeName;

	public string fillName;

	public bool isDashed;

	public float dashLength;

	public float gapLength;
}
