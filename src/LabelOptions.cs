/// <summary>
/// Annotation holding label text, integer size, two float factors, a style and items. Text starts
/// empty and layout is created eagerly.
/// </summary>
internal sealed class LabelOptions : AnnotationBase
{
	/// <summary>
	/// <b>Initializes a new instance of the LabelOptions class.</b>
	/// </summary>
	public LabelOptions()
	{
	}

	private string text = string.Empty;

	private int width;

	private int height;

	private object style;

	private object items;

	private float firstFactor;

	private float secondFactor;

	private pi layout = new pi();
}
