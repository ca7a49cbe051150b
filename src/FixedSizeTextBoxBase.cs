/*
 * FixedSizeTextBoxBase: the base of the text boxes laid out in a fixed size (ShapeElement, DateTimeTextBox):
 * their width and height, text, horizontal alignment and inner padding.
 */
/// <summary>
/// A box of a given size holding aligned, padded text.
/// </summary>
internal abstract class FixedSizeTextBoxBase
{
	private float width;

	private float height;

	private string text = string.Empty;

	private TextAlignment alignment;

	private readonly Thickness padding = new Thickness(0f, 0f, 0f, 0f);

	internal void SetWidth(float value)
	{
		width = value;
	}

	internal void SetHeight(float value)
	{
		height = value;
	}

	internal void SetText(string value)
	{
		text = value ?? string.Empty;
	}

	internal void SetAlignment(TextAlignment value)
	{
		alignment = value;
	}

	/// <summary>
	/// The space between the box's edges and its text; the caller changes its sides in place.
	/// </summary>
	internal Thickness GetPadding()
	{
		return padding;
	}

	internal Thickness GetMargins()
	{
		return GetPadding();
	}
}
