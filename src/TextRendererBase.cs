/// <summary>
/// Base for text controls. It holds alignment, masking, validation, focus and zoom settings, plus
/// lookup maps keyed by character and by string. The constructor sets the defaults: no mask or
/// separator, zoom 1, margin 5, centered horizontally, aligned to the bottom, border shown, and
/// auto-fit off.
/// </summary>
internal abstract class TextRendererBase : VisualControlBase
{
	internal int Spacing;

	internal bool IsMultiline;

	internal bool IsReadOnly;

	protected bool Focusable;

	private bool hasFocus;

	private System.Collections.Generic.Dictionary<char, dxk> charMap = new System.Collections.Generic.Dictionary<char, dxk>();

	private System.Collections.Generic.Dictionary<string, dxk> stringMap = new System.Collections.Generic.Dictionary<string, dxk>();

	internal TextRendererVerticalAlign VerticalAlign;

	private FontBase font;

	internal char Mask;

	internal char Separator;

	private string text = string.Empty;

	private System.Text.RegularExpressions.Regex pattern;

	private bool validated;

	private bool autoFit;

	internal float ZoomFactor;

	internal float Margin;

	private TextRendererHorizontalAlign horizontalAlign;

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
		if (GeneratedPdfDocument.Conformance == 0)
		{
			font = new TextLayoutEngine(FontFamilyName.Helvetica, 8f);
		}
		horizontalAlign = TextRendererHorizontalAlign.Center;
		VerticalAlign = TextRendererVerticalAlign.Bottom;
		showBorder = true;
		autoFit = false;
	}

	/// <summary>Whether the font is the built-in one rather than a named font resource.</summary>
	private bool builtIn;

	/// <summary>The named font resource LoadFontResource took, or null.</summary>
	private string fontResource;

	/// <summary>The encoded form of the text (the characters the symbols stand for), set by SetEncodedText.</summary>
	private string encodedText = string.Empty;

	/// <summary>
	/// Turns fitting the content to the frame on or off.
	/// </summary>
	internal void SetAutoFit(bool value)
	{
		autoFit = value;
	}

	/// <summary>
	/// Marks the font as the built-in one.
	/// </summary>
	internal void SetBuiltIn(bool value)
	{
		builtIn = value;
	}

	/// <summary>
	/// Makes sure a font is there (Helvetica 8 when the constructor made none) and takes the
	/// spacing between items from the margin.
	/// </summary>
	internal void InitializeMetrics()
	{
		if (font == null)
		{
			font = new TextLayoutEngine(FontFamilyName.Helvetica, 8f);
		}
		Spacing = (int)Margin;
	}

	/// <summary>
	/// Uses the named font resource instead of the built-in font.
	/// </summary>
	internal void LoadFontResource(string name)
	{
		fontResource = name;
		builtIn = string.IsNullOrEmpty(name);
	}

	/// <summary>
	/// Sets the encoded form of the text.
	/// </summary>
	internal void SetEncodedText(string value)
	{
		encodedText = value ?? string.Empty;
		dirty = true;
	}
}
