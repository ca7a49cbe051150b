/*
 * Holds one piece of text with its orientation, font, size and a set of layout fields, including
 * links to a parent and a next element. Every public constructor follows one order: set the
 * orientation, store the font directly in source if one is given, set the text through SetText, pass
 * a null pi to SetStyle, then apply the font size.
 */
using System.Xml;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed partial class TextElement : LayoutShapeBase, IDuplicable
{
	private int level = 1;

	private Orientation orientation;

	private CounterSeed seed;

	internal XmlWriter Writer;

	internal ValueList Measurements = new ValueList();

	internal GeneratedPdfDocument Appearance;

	private pi style;

	private float size;

	private bool measured;

	private dik source;

	internal ViewHost Parent;

	internal TextElement Next;

	internal dzw Transform;

	internal SettingsStore2 Metrics;

	/// <summary>
	/// Both modes and the three AssetIndex fields start at the shared defaults Empty and Default, not at
	/// their type's zero value.
	/// </summary>
	internal FloatPoint StartMode = FloatPoint.Empty;

	internal FloatPoint EndMode = FloatPoint.Empty;

	internal AssetIndex Kind = AssetIndex.Default;

	internal string Caption = string.Empty;

	internal NamedItem Metadata = new NamedItem();

	internal List<string> Lines = new List<string>();

	internal List<string> Words = new List<string>();

	internal AssetIndex Role = AssetIndex.Default;

	private AssetIndex alignment = AssetIndex.Default;

	private FloatPoint offset = FloatPoint.Empty;

	private AssetIndex secondaryKind = AssetIndex.Default;

	private float extent;

	private List<float> stops = new List<float>();

	private int index;

	private dik fallback;

	internal bool IsHidden;

	public TextElement(float fontSize)
	{
		// Orientation is always set first; constructors without a direction argument use Vertical.
		SetOrientation(Orientation.Vertical);
		// The cast makes null bind to the SetStyle overload that takes pi.
		SetStyle(null);
		SetFontSize(fontSize);
	}

	public TextElement(string text, float fontSize)
	{
		SetOrientation(Orientation.Vertical);
		SetText(text);
		SetStyle(null);
		SetFontSize(fontSize);
	}

	public TextElement(string text, dik font, float fontSize)
	{
		SetOrientation(Orientation.Vertical);
		// The font is assigned before SetText runs, so it is already in place by then.
		source = font;
		SetText(text);
		SetStyle(null);
		SetFontSize(fontSize);
	}

	public TextElement(string text, Orientation direction, float fontSize)
	{
		SetOrientation(direction);
		SetText(text);
		SetStyle(null);
		SetFontSize(fontSize);
	}

	public TextElement(dik font, Orientation direction, float fontSize)
	{
		SetOrientation(direction);
		source = font;
		SetStyle(null);
		SetFontSize(fontSize);
	}

	public TextElement(Orientation direction, float fontSize)
	{
		SetOrientation(direction);
		SetStyle(null);
		SetFontSize(fontSize);
	}

	public TextElement(string text, dik font, Orientation direction, float fontSize)
	{
		SetOrientation(direction);
		source = font;
		SetText(text);
		SetStyle(null);
		SetFontSize(fontSize);
	}

	/// <summary>
	/// Calls no setter (SetOrientation, SetStyle, SetFontSize), so orientation keeps its enum
	/// default rather than Vertical, and no font size is applied.
	/// </summary>
	internal TextElement()
	{
	}

	/// <summary>
	/// A copy of this element with its own lists; fonts, links and writers are shared.
	/// </summary>
	public object Clone()
	{
		TextElement copy = (TextElement)MemberwiseClone();
		copy.Lines = new List<string>(Lines);
		copy.Words = new List<string>(Words);
		copy.stops = new List<float>(stops);
		return copy;
	}

	private string text;

	private void SetOrientation(Orientation value)
	{
		orientation = value;
	}

	private void SetStyle(pi value)
	{
		style = value;
	}

	/// <summary>
	/// Sets the font size.
	/// </summary>
	private void SetFontSize(float value)
	{
		size = value;
	}

	private void SetText(string value)
	{
		text = value;
	}
}
