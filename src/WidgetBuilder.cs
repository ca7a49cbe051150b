/*
 * WidgetBuilder: a brush that paints an area with a tile drawn once (a coloured tiling pattern).
 * Its stream holds the tile's content and the pattern dictionary; the rectangle gives the tile's
 * box and steps, and the graphics (GetGraphics) draw into the tile with the stream's resources.
 */
internal partial class WidgetBuilder : BrushBase, ColumnSpecBase
{
	private Rect bounds;

	private ContentGraphics layout;

	private PdfStreamObject stream;

	private CssRules rules;

	private bool isBuilt;

	private ViewHost view;

	private FloatPoint origin;

	private cvg style;

	private float scale;

	internal bool IsAttached;

	/// <summary>
	/// Every constructor creates a fresh PdfStreamObject and CssRules, stores the rules under DR in
	/// the stream's dictionary, then calls pet with the rectangle and InitializePattern. scale stays 0 in
	/// constructors that do not pass it.
	/// </summary>
	public WidgetBuilder(Rect rect)
	{
		stream = new PdfStreamObject();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		InitializePattern();
	}

	public WidgetBuilder(Rect rect, float scaleFactor)
	{
		scale = scaleFactor;
		stream = new PdfStreamObject();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		InitializePattern();
	}

	public WidgetBuilder(Rect rect, ViewHost host)
	{
		view = host;
		stream = new PdfStreamObject();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		InitializePattern();
		// Runs after InitializePattern and dereferences host, so a null host throws here.
		GetGraphics().SetColorSpace(host.GetGeneratedDocument().GetColorSpace());
	}

	/// <summary>
	/// Unlike the public ViewHost constructor, this one does not call SetColorSpace.
	/// </summary>
	internal WidgetBuilder(Rect rect, float scaleFactor, ViewHost host, FloatPoint point, cvg format)
	{
		scale = scaleFactor;
		view = host;
		origin = point;
		style = format;
		stream = new PdfStreamObject();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		InitializePattern();
	}

	/// <summary>
	/// Takes the tile rectangle: the pattern's box, and its width and height as the steps between
	/// tiles.
	/// </summary>
	internal void pet(Rect rect)
	{
		bounds = rect;
		PropertyBag dictionary = stream;
		dictionary["BBox"] = new ValueList(new float[] { rect.GetX(), rect.GetY(), rect.GetX() + rect.GetWidth(), rect.GetY() + rect.GetHeight() });
		dictionary["XStep"] = new NumericValue(rect.GetWidth());
		dictionary["YStep"] = new NumericValue(rect.GetHeight());
		isBuilt = false;
	}

	/// <summary>
	/// Makes the stream a coloured tiling pattern with constant spacing and gives it the graphics
	/// the tile is drawn with (of the tile's size, on the stream's resources).
	/// </summary>
	private void InitializePattern()
	{
		PropertyBag dictionary = stream;
		dictionary["Type"] = new NormalizedString("Pattern");
		dictionary["PatternType"] = new NumericValue(1);
		dictionary["PaintType"] = new NumericValue(1);
		dictionary["TilingType"] = new NumericValue(1);
		if (scale != 0f)
		{
			dictionary["Matrix"] = new ValueList(new float[] { scale, 0f, 0f, scale, origin.GetX(), origin.GetY() });
		}
		layout = new ContentGraphics(new AssetIndex(bounds.GetWidth(), bounds.GetHeight()), () => rules, stream);
	}

	/// <summary>
	/// The graphics the tile is drawn with.
	/// </summary>
	internal ContentGraphics GetGraphics()
	{
		return layout;
	}

	/// <summary>
	/// Whether the brush changes the fill its parent set: false only under this very brush once
	/// its tile is complete.
	/// </summary>
	internal override bool Layout(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace)
	{
		return !object.ReferenceEquals(parent, this) || !isBuilt;
	}

	internal override bool LayoutWithFlags(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether, bool isLast)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithBreak(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	internal override bool LayoutWithOptions(BrushBase parent, object area, ContentGraphics.LayoutFactory factory, bool measureOnly, ColorSpace colorSpace, bool allowBreak, bool keepTogether)
	{
		return Layout(parent, area, factory, measureOnly, colorSpace);
	}

	/// <summary>
	/// Placing the brush completes its tile; a brush with no origin of its own starts its tiles at
	/// the corner of the area.
	/// </summary>
	internal override void Arrange(object area)
	{
		if (scale == 0f && area is Rect rect)
		{
			((PropertyBag)stream)["Matrix"] = new ValueList(new float[] { 1f, 0f, 0f, 1f, rect.GetX(), rect.GetY() });
		}
		isBuilt = true;
	}

	/// <summary>
	/// A copy with its own stream (the same tile content and entries, the resources shared).
	/// </summary>
	public override BrushBase Clone()
	{
		WidgetBuilder copy = (WidgetBuilder)MemberwiseClone();
		copy.stream = new PdfStreamObject(new PropertyBag(stream), stream.GetRawBytes());
		copy.InitializePattern();
		return copy;
	}
}
