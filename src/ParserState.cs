/*
 * Holds the mutable state of one document parse. This includes flags, page and region rectangles,
 * token and node lists, a stack of state frames, lists of widths for each name, and the renderer
 * passed in. Most fields are internal and are read and written directly by other code.
 */
using System.Collections;
using System.Collections.Generic;

internal sealed class ParserState
{
	internal bool IsDirty;

	internal bool IsLocked;

	internal bool IsHidden;

	internal bool IsReady;

	private bool isClosed;

	private Dictionary<int, string> codeNames = new Dictionary<int, string>();

	private bool isProcessed;

	private int resolution = 160;

	private long position;

	internal List<Rect> Pages = new List<Rect>();

	internal bool IsMarked;

	private float scale = 1.3333f;

	internal ValueList Options = new ValueList();

	internal int Level;

	private List<TextLayer> textLayers = new List<TextLayer>();

	private List<bool> flags = new List<bool>();

	private SettingsCache cache = new SettingsCache();

	private List<Rect> regions = new List<Rect>();

	internal SessionHandle[] Items;

	internal Document Document;

	internal List<NodeValue> Nodes = new List<NodeValue>();

	private List<NormalizedString> names = new List<NormalizedString>();

	internal NamedObjectStore Layout;

	/// <summary>
	/// The three bracket pairs, each given as opening then closing: (), [] and &lt;&gt;.
	/// </summary>
	private char[] delimiters = new char[6] { '(', ')', '[', ']', '<', '>' };

	/// <summary>
	/// Tokens is an untyped ArrayList, so each token must be cast when it is read.
	/// </summary>
	internal ArrayList Tokens = new ArrayList();

	private List<SessionHandle> handles = new List<SessionHandle>();

	private List<string> strings = new List<string>();

	internal Stack<StateFrame> Stack = new Stack<StateFrame>();

	internal bool IsEnabled;

	/// <summary>
	/// Lists of float widths keyed by NormalizedString, so lookups use that type's equality.
	/// </summary>
	internal Dictionary<NormalizedString, List<float>> Widths = new Dictionary<NormalizedString, List<float>>();

	internal bool IsVisible;

	private DocumentRenderer renderer;

	/// <summary>
	/// Only the renderer is stored here. Every list and dictionary is already created by its
	/// initializer, while Items, Document and Layout stay null until they are assigned.
	/// </summary>
	internal ParserState(DocumentRenderer pdp)
	{
		renderer = pdp;
		IsReady = false;
	}
}
