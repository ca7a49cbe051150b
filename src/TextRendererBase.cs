/// <summary>
/// Base for text controls. It holds alignment, masking, validation, focus and zoom settings, plus
/// lookup maps keyed by character and by string. The constructor sets the defaults: no mask or
/// separator, zoom 1, margin 5, centered horizontally, aligned to the bottom, border shown, and
/// auto-fit off.
/// </summary>
internal abstract class TextRendererBase : ShapeBase3
{
	internal int Spacing;

	internal bool IsMultiline;

	internal bool IsReadOnly;

	protected bool Focusable;

	private bool hasFocus;

	private System.Collections.Generic.Dictionary<char, dxk> charMap = new System.Collections.Generic.Dictionary<char, dxk>();

	private System.Collections.Generic.Dictionary<string, dxk> stringMap = new System.Collections.Generic.Dictionary<string, dxk>();

	internal axc VerticalAlign;

	private FontBase font;

	internal char Mask;

	internal char Separator;

	private string text = string.Empty;

	private System.Text.RegularExpressions.Regex pattern;

	private bool validated;

	private bool autoFit;

	internal float ZoomFactor;

	internal float Margin;

	private axd horizontalAlign;

	private string format = string.Empty;

	private bool showBorder;

	internal bool IsLocked;

	private bool dirty;

	public TextRendererBase()
	{
		Mask = '\0';
		Separator = '\0';
		ZoomFactor = 1f;
		Margin = 5f;
		// A font is created only when the conformance value is 0. Otherwise font stays null.
		if ((int)PdfDocument3.Conformance == 0)
		{
			font = new TextLayoutEngine(FontFamilyName.Helvetica, 8f);
		}
		horizontalAlign = axd.Center;
		VerticalAlign = axc.Bottom;
		showBorder = true;
		autoFit = false;
	}
}
