/// <summary>
/// Paragraph style: flags, format, line height, indent, spacing and name.
/// </summary>
internal class ParagraphStyle
{
	private ushort styleFlags;

	private ParagraphFormat format;

	private double lineHeight;

	private Vector2D2 indent;

	private Vector2D2 spacing;

	private string styleName;
}
