internal sealed partial class TextSource : cym
{
	private string text;

	private AnnotationIcon icon;

	private ShapeBase shape;

	private FormXObject template;

	private AssetIndex assets;

	private FontBase font;

	/// <summary>
	/// Each content constructor records the matching icon: text with a font gives CustomString, an
	/// image gives CustomImage and a stream gives CustomTemplate.
	/// </summary>
	public TextSource(string value, FontBase textFont)
	{
		SetFont(textFont);
		SetContent(value);
		icon = AnnotationIcon.CustomString;
	}

	/// <summary>
	/// Uses a predefined icon with no custom content.
	/// </summary>
	public TextSource(AnnotationIcon annotationIcon)
	{
		icon = annotationIcon;
	}

	public TextSource(ShapeBase image)
	{
		SetContent(image);
		icon = AnnotationIcon.CustomImage;
	}

	public TextSource(FormXObject stream)
	{
		SetContent(stream);
		icon = AnnotationIcon.CustomTemplate;
	}

	private void SetFont(FontBase value)
	{
		font = value;
	}

	/// <summary>
	/// Keeps the custom content: a text, an image or a content stream.
	/// </summary>
	private void SetContent(string value)
	{
		text = value;
	}

	private void SetContent(ShapeBase value)
	{
		shape = value;
	}

	private void SetContent(FormXObject value)
	{
		template = value;
	}
}
