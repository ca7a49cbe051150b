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
		ysc(textFont);
		pbt(value);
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
		pbt(image);
		icon = AnnotationIcon.CustomImage;
	}

	public TextSource(FormXObject stream)
	{
		pbt(stream);
		icon = AnnotationIcon.CustomTemplate;
	}

	private void ysc(FontBase value)
	{
		font = value;
	}

	/// <summary>
	/// Keeps the custom content: a text, an image or a content stream.
	/// </summary>
	private void pbt(string value)
	{
		text = value;
	}

	private void pbt(ShapeBase value)
	{
		shape = value;
	}

	private void pbt(FormXObject value)
	{
		template = value;
	}
}
