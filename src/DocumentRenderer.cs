/*
 * Holds the shared state that concrete document renderers build on; the class is abstract, extends
 * ColumnSpecBase, and is only created through its constructor with a non-null PropertyBag. Most
 * fields start at null or false, while some start with fixed defaults, such as a dpi of 160, a
 * percent of 100, a quality of 100 and an epsilon of 0.001f, and several index fields begin at -1.
 * A stack of named object stores and a current store sit beside a lock object that is static and
 * so shared by every renderer.
 */
using System;
using System.Collections.Generic;

internal abstract class DocumentRenderer : ColumnSpecBase
{
    internal List<string> Labels = new List<string>();

    private NodeKey nodeKey;

    internal bool IsReady;

    private PropertyBag properties;

    private bool isMeasured;

    private List<NodeValue> pendingValues;

    private object cssRules;

    private PageAnnotationCollection builder;

    /// <summary>
    /// Starts at -1, which no list or array index can equal, so it never matches a real position
    /// before one is assigned.
    /// </summary>
    private int lastIndex = -1;

    private ChildLayout childLayout;

    private bool isLayoutDone;

    private List<NormalizedString> linkNames = new List<NormalizedString>();

    internal List<NodeValue> Items = new List<NodeValue>();

    internal bool IsVisible;

    internal bool IsLocked;

    private Dictionary<NormalizedString, NodeValue> valuesByName;

    private FormXObject contentStream;

    private int startIndex;

    private int endIndex;

    private long offset;

    private bool isDirty;

    /// <summary>
    /// Static, so a single lock object serves every DocumentRenderer instance in the process. Any
    /// lock taken on it serialises work across all renderers, not just within one renderer.
    /// </summary>
    private static object syncRoot = new object();

    private int pageCount;

    internal List<PdfStreamObject> Tokens;

    private FieldArrangement fieldArrangement;

    private RotateAngle color;

    internal bool IsEnabled;

    private ViewBinder viewBinder;

    internal bool HasBorder;

    internal bool HasShadow;

    internal bool IsPrinting;

    private bool isClipped;

    private Dictionary<long, PropertyBag> propertiesById;

    private List<NodeValue> headerValues;

    private List<NodeValue> footerValues;

    private bool hasHeader;

    private Dictionary<int, string> captions = new Dictionary<int, string>();

    private bool hasFooter;

    private int dpi = 160;

    private long totalLength;

    internal bool IsSelected;

    internal List<Rect> Points = new List<Rect>();

    private float pixelRatio = 1.3333f;

    internal ValueList Options = new ValueList();

    private PdfDocumentBase animation;

    internal bool IsExpanded;

    internal List<IndirectObjectId> Nodes;

    internal int Level;

    private Dictionary<int, string> textByIndex;

    private Dictionary<int, List<object>> rulesByIndex;

    private Dictionary<int, Dictionary<Rect, bool>> regionsByIndex;

    private object pathWriter;

    internal bool IsAutoSize = true;

    private bool isFlushed;

    internal List<IndirectObjectId> Children;

    internal List<string> Names;

    private bool isRepeated;

    /// <summary>
    /// Both selection and hover start at -1, a value outside every valid index, so neither points
    /// at an entry until one is set.
    /// </summary>
    internal int SelectedIndex = -1;

    internal int HoverIndex = -1;

    internal bool IsBold;

    internal bool IsItalic;

    internal List<string> Tags = new List<string>();

    internal List<string> Aliases = new List<string>();

    private string baseText;

    private bool hasBaseText;

    private string title;

    private float zoom;

    private float percent = 100f;

    private float offsetX;

    private float offsetY;

    private Matrix2D2 transform;

    private Matrix2D2 inverseTransform;

    private Matrix2D2 pageTransform;

    internal Matrix2D2 Bounds = Matrix2D2.Identity();

    internal int Priority;

    private int quality = 100;

    private int depth;

    private BrushInfo brush;

    internal Dictionary<int, int> IndexMap;

    private double toleranceX;

    private float epsilon = 0.001f;

    private double toleranceY;

    private Matrix2D2 contentTransform;

    private ResolutionSettings resolution;

    private object cacheSlot;

    private bool isCached;

    private FloatPoint origin = FloatPoint.Empty;

    private bool isRendered;

    private Rect clipRect;

    private Rect contentRect;

    private float lineHeight;

    private string suffix = string.Empty;

    private bool isWrapped;

    private bool isBroken;

    private bool isSplit;

    private bool isFirstPage;

    private bool isLastPage;

    private bool keepTogether;

    private bool hasLinks;

    private SettingsCache settingsCache = new SettingsCache();

    private object document;

    /// <summary>
    /// Created empty along with the renderer, so pushing and popping stores needs no null check on
    /// the stack itself. currentStore, by contrast, starts null.
    /// </summary>
    private Stack<NamedObjectStore> storeStack = new Stack<NamedObjectStore>();

    private NamedObjectStore currentStore;

    /// <summary>
    /// Holds three bracket pairs in open-then-close order: round, square and angle.
    /// </summary>
    private char[] bracketChars = new char[] { '(', ')', '[', ']', '<', '>' };

    private string currentName;

    private float currentWidth;

    private bool isNested;

    private bool isOverflow;

    private bool isFloating;

    private bool isAbsolute;

    private bool isFixed;

    private Dictionary<PropertyBag, ValueList> optionsByProperties = new Dictionary<PropertyBag, ValueList>();

    /// <summary>
    /// Rejects a null bag with ArgumentNullException before storing anything, so properties is
    /// never null once construction succeeds. The bag is kept by reference, so later changes made
    /// to it through other references are visible to this renderer.
    /// </summary>
    internal DocumentRenderer(PropertyBag bag)
    {
        if (bag == null)
        {
            throw new ArgumentNullException(StringLookup.sfz(-1029563840));
        }
        properties = bag;
    }

    /// <summary>
    /// The dictionary this renderer stands for.
    /// </summary>
    internal PropertyBag GetRoot()
    {
        return properties;
    }

    /// <summary>
    /// The page size: the width and height of the page's MediaBox, inherited through the page
    /// tree; AssetIndex.Default when the page has none.
    /// </summary>
    internal AssetIndex GetSize()
    {
        ValueList box = PdfReader.Resolve(GetRoot().GetInherited(null, "MediaBox", "Parent")) as ValueList;
        return box != null && box.Count() > 3 ? box.ToRect().GetSize() : AssetIndex.Default;
    }

    /// <summary>
    /// The canvas elements are drawn on: the page object itself when it is one.
    /// </summary>
    internal IPdfCanvas GetCanvas()
    {
        return this as IPdfCanvas;
    }

    /// <summary>
    /// The page dictionary.
    /// </summary>
    internal PropertyBag GetDictionary()
    {
        return GetRoot();
    }

    /// <summary>
    /// The page's /Rotate (inherited through the page tree) as a quarter turn; a negative angle
    /// turns the other way, so -90 is RotateAngle270.
    /// </summary>
    internal RotateAngle GetRotation()
    {
        NumericValue rotate = PdfReader.Resolve(GetRoot().GetInherited(null, "Rotate", "Parent")) as NumericValue;
        int quarters = rotate == null ? 0 : rotate.ToInt32() / 90 % 4;
        return (RotateAngle)(quarters < 0 ? quarters + 4 : quarters);
    }

    /// <summary>
    /// Pairs a string with a flag. The constructor stores both exactly as given, with no null
    /// check, so Text may be null.
    /// </summary>
    private sealed class TextFlag
    {
        internal string Text;

        internal bool Flag;

        internal TextFlag(string text, bool flag)
        {
            Text = text;
            Flag = flag;
        }
    }

    /// <summary>
    /// The page size, as GetSize gives it.
    /// </summary>
    internal AssetIndex GetPageSize()
    {
        return GetSize();
    }
}
