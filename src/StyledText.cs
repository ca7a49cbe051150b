/*
 * Holds text together with font, alignment, border, color, caption, tooltip, bounds and an outline
 * shape. The default constructor gives a 10-point regular Helvetica font. The bool constructor
 * leaves the font unset and ignores its argument.
 */
using System.Xml;

internal sealed partial class StyledText
{
	public StyledText()
	{
		this.SetFont(new TextLayoutEngine(FontFamilyName.Helvetica, 10f, FontStyleFlags.Regular));
	}

	internal StyledText(bool empty)
	{
	}

	private string text;

	internal float LineSpacing;

	private FontBase font;

	private TextAlignment horizontalAlignment;

	/// <summary>
	/// Vertical alignment defaults to the middle, while horizontal alignment keeps its enum
	/// default.
	/// </summary>
	private VerticalAlignment verticalAlignment = VerticalAlignment.Middle;

	private BorderSpec border;

	private ColorValue color;

	internal XmlNode Source;

	private string caption;

	private string tooltip;

	private Rect bounds = Rect.Empty;

	private ViewHost view;

	internal LayoutShapeBase Outline;

	internal void SetFont(FontBase value)
	{
		font = value;
	}
}
