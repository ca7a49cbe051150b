/*
 * Holds the drawing state for writing one page's content: text and graphics settings, a stack of
 * TransformFrame frames, a stack of saved states, clipping, spacing and several lookup tables. Both
 * constructors build an initial frame from a transform, push it twice, and record the document,
 * object store, page height and matrix pool.
 */
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class PageDrawingState
{
	private Dictionary<string, bool> flags = new Dictionary<string, bool>();

	internal DrawSurface Surface;

	internal CharacterTable Palette;

	internal CameraModel Viewport;

	private bool started;

	private bool pending;

	private int depth;

	internal bool IsBold;

	internal bool IsItalic;

	private string[] tokens;

	private bool inWord;

	private bool inLine;

	public bool Visible;

	public bool Collapsed;

	public bool Selected;

	public NodeKey Border;

	internal Matrix2D2 Matrix;

	internal TransformHolder Metrics = new TransformHolder();

	internal FloatPoint Direction;

	private FloatPoint origin = FloatPoint.Empty;

	/// <summary>
	/// openBrackets and closeBrackets pair by index: '(' at 0 matches ')' at 0, and '&lt;' at 2
	/// matches '&gt;' at 2.
	/// </summary>
	private char[] brackets = new char[6] { '(', ')', '[', ']', '<', '>' };

	private char[] openBrackets = new char[3] { '(', '[', '<' };

	private char[] closeBrackets = new char[3] { ')', ']', '>' };

	private NamedObjectStore objects;

	private Document document;

	internal Stack<bdg> States = new Stack<bdg>();

	private bool clipped;

	private Rect clipRect;

	private float lineWidth;

	internal Stack<TransformFrame> Frames = new Stack<TransformFrame>();

	private float zoom = 100f;

	private bool wrapped;

	private float indent;

	private string[] fontNames;

	private string fontName;

	private FloatPoint position;

	private bool underline;

	internal bool IsCapitalized;

	internal bool IsSubscript;

	internal bool IsSuperscript;

	private MatrixPool pool;

	private string[] classes;

	private bool strike;

	private string language;

	private int lineCount;

	private float lineHeight;

	private TextBuffer buffer = new TextBuffer();

	private List<Rect> regions = new List<Rect>();

	private bool overflow;

	/// <summary>
	/// lastX and lastY start at float.MinValue instead of 0, so they differ from any ordinary
	/// coordinate until first set.
	/// </summary>
	private float lastX = float.MinValue;

	private float lastY = float.MinValue;

	private List<ContentCache> caches = new List<ContentCache>();

	private Matrix2D2 baseMatrix;

	public char BreakChar;

	private bool breakPending;

	private float pageHeight;

	public bool Hyphenate;

	private Dictionary<LookupKey, ChannelRegistry> channels = new Dictionary<LookupKey, ChannelRegistry>();

	private PropertyBag bag = new PropertyBag();

	internal Dictionary<string, string> Properties = new Dictionary<string, string>();

	private List<string> names = new List<string>();

	internal List<ParameterSet> Shapes;

	internal List<RuleEntry> Records = new List<RuleEntry>();

	internal float Scale;

	internal float opacity = 1f;

	private bool inTable;

	private bool inCell;

	private int cellIndex;

	private bool tableStarted;

	internal bool IsReady;

	/// <summary>
	/// Starts at -1, a value no list index can equal.
	/// </summary>
	private int selectedIndex = -1;

	/// <summary>
	/// Neither constructor sets this, so it is null until assigned.
	/// </summary>
	internal Dictionary<int, string> Labels;

	private string currentLabel;

	internal bool IsVisible = true;

	private Matrix2D2 textMatrix;

	private Matrix2D2 lineMatrix;

	private dez pattern;

	private Matrix2D2 savedMatrix;

	private float rise;

	private Document sourceDocument;

	private bool annotating;

	private CacheSlot cacheSlot;

	private BrushInfo brush;

	private float wordSpacing;

	private string text;

	private float charSpacing;

	private Dictionary<string, List<List<int>>> groups;

	private bool grouped;

	private MemoryStream stream;

	internal Layout Layout = new Layout();

	private ow shape;

	private Layout secondaryLayout = new Layout();

	private bool sorted;

	internal int Columns;

	internal bool IsSorted;

	private string[] columnNames;

	private bool reversed;

	internal float Padding;

	internal float Margin;

	internal bool IsEnabled;

	private float leading;

	internal float Spacing;

	internal bool IsFixed;

	public PageDrawingState(Document document, NamedObjectStore store, float height, float width, MatrixPool matrixPool)
	{
		TransformFrame style = new TransformFrame();
		// dpi is 96, so the integer division dpi / 96 gives exactly 1 and leaves the
		// 1.33333333333333 factor unchanged.
		int dpi = 96;
		style.FillColor = Matrix2D2.Identity();
		Matrix2D2 transform = Metrics.GetTransform();
		// Passes GetOffsetX() and GetOffsetY() of the Metrics transform, each divided by 1.333, to the
		// two-float Translate; ShadowColor gets the same pair below.
		style.FillColor.Translate((float)(transform.GetOffsetX() / 1.333), (float)(transform.GetOffsetY() / 1.333));
		style.ShadowColor = new Matrix2D2(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
		style.ShadowColor.Translate((float)(transform.GetOffsetX() / 1.333), (float)(transform.GetOffsetY() / 1.333));
		// With GetM11() = GetM22() = 1 and height 800, the arguments become 1.333..., 0, 0, -1.333...,
		// 0, 800. The fourth argument is negative, and the last one scales with the page height.
		style.BackgroundColor = new Matrix2D2(1.33333333333333 * (dpi / 96) * transform.GetM11(), 0.0, 0.0, -1.33333333333333 * (dpi / 96) * transform.GetM22(), 0.0, height * transform.GetM22());
		// Pushing the style twice means one frame is still left on the stack after a single Pop.
		Frames.Push(style);
		Frames.Push(style);
		this.document = document;
		objects = store;
		pageHeight = height;
		pool = matrixPool;
		Shapes = new List<ParameterSet>();
	}

	/// <summary>
	/// Differs from the first constructor in three ways: it reads the transform from the metrics
	/// argument instead of the Metrics field, sets Width to 1, and creates groups, which the first
	/// constructor leaves null.
	/// </summary>
	public PageDrawingState(Document document, NamedObjectStore store, TransformHolder metrics, MatrixPool matrixPool, float height)
	{
		TransformFrame style = new TransformFrame();
		int dpi = 96;
		style.Width = 1f;
		style.FillColor = Matrix2D2.Identity();
		style.FillColor.Translate((float)(metrics.GetTransform().GetOffsetX() / 1.333), (float)(metrics.GetTransform().GetOffsetY() / 1.333));
		style.ShadowColor = new Matrix2D2(1.0, 0.0, 0.0, 1.0, 0.0, 0.0);
		style.ShadowColor.Translate((float)(metrics.GetTransform().GetOffsetX() / 1.333), (float)(metrics.GetTransform().GetOffsetY() / 1.333));
		Matrix2D2 transform = metrics.GetTransform();
		style.BackgroundColor = new Matrix2D2(1.33333333333333 * (dpi / 96) * transform.GetM11(), 0.0, 0.0, -1.33333333333333 * (dpi / 96) * transform.GetM22(), 0.0, height * transform.GetM22());
		Frames.Push(style);
		Frames.Push(style);
		this.document = document;
		objects = store;
		pageHeight = height;
		pool = matrixPool;
		Shapes = new List<ParameterSet>();
		groups = new Dictionary<string, List<List<int>>>();
	}
}
