internal partial class WidgetBuilder : LayoutNode, ColumnSpecBase
{
	private Rect bounds;

	private TextLayoutEngine2 layout;

	private ContentStream2 stream;

	private CssRules rules;

	private bool isBuilt;

	private ViewHost view;

	private FloatPoint origin;

	private cvg style;

	private float scale;

	internal bool IsAttached;

	/// <summary>
	/// Every constructor creates a fresh ContentStream2 and CssRules, stores the rules under DR in
	/// the stream's dictionary, then calls pet with the rectangle and alni. scale stays 0 in
	/// constructors that do not pass it.
	/// </summary>
	public WidgetBuilder(Rect rect)
	{
		stream = new ContentStream2();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		alni();
	}

	public WidgetBuilder(Rect rect, float scaleFactor)
	{
		scale = scaleFactor;
		stream = new ContentStream2();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		alni();
	}

	public WidgetBuilder(Rect rect, ViewHost host)
	{
		view = host;
		stream = new ContentStream2();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		alni();
		// Runs after alni and dereferences host, so a null host throws here.
		alnl().pqj(host.ammg().amvy());
	}

	/// <summary>
	/// Unlike the public ViewHost constructor, this one does not call pqj.
	/// </summary>
	internal WidgetBuilder(Rect rect, float scaleFactor, ViewHost host, FloatPoint point, cvg format)
	{
		scale = scaleFactor;
		view = host;
		origin = point;
		style = format;
		stream = new ContentStream2();
		rules = new CssRules();
		((PropertyBag)stream)["DR"] = rules;
		pet(rect);
		alni();
	}
}
