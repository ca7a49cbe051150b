/*
 * Holds the state of the text layout engine: fonts and assets, page, header and footer bounds,
 * clipping and transforms, text styling flags, glyph and metric caches, and a stack of layout
 * contexts. The constructor requires a font provider and a layout factory, stores them with the
 * asset index and then calls Initialize. GlyphKey identifies a cached glyph entry by position and
 * blend mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using SkiaSharp;

using Newtonsoft.Json.Linq;

#region ContentGraphics
internal sealed partial class ContentGraphics
{
	#region private variables

	private AssetIndex assetIndex;

	internal bool isVisible = false;

	internal bool isLocked = false;

	internal bool isSelected = false;

	internal bool allowsResize = true;

	/// <summary>
	/// zoomFactor and scaleX start at 0, while zoomPercent starts at 100.
	/// </summary>
	internal float zoomFactor = 0f;

	private object fontProvider;

	private LayoutFactory layoutFactory;

	internal Rect pageBounds;

	internal bool isEnabled = false;

	private ColorFill fill;

	private BrushBase rootNode;

	private FontBase currentFont;

	private ColorSpace colorSpace;

	private bool hasClipping = false;

	private bool hasTransform = false;

	private bool isBold = false;

	private bool isItalic = false;

	private bool isStrikeout;

	private bool isUnderlined = false;

	internal float scaleX = 0f;

	private float zoomPercent = 100f;
	private TextLayoutContext currentContext;

	/// <summary>
	/// defaultFontSet starts as AssetIndex.Default and is kept apart from the assetIndex supplied
	/// to the constructor.
	/// </summary>
	internal AssetIndex defaultFontSet = AssetIndex.Default;

	internal bool wrapText = true;

	private Stack<TextLayoutContext> contextStack;

	private object clipRegion;

	private object transform;

	private float offsetX = default(float);

	private float offsetY = default(float);

	private System.Collections.Generic.Dictionary<GlyphKey, object> glyphCache;

	private LayoutData layoutData;

	private object hyphenation;

	private LayoutContainer container;

	private PathBuilder pathBuilder;

	private object measurer;

	private float baseline;

	private bool isInitialized = false;

	/// <summary>
	/// Each thread sees its own copy of this flag; the initializer runs only on the thread that
	/// initializes the type, and every other thread starts at the default false, so all threads
	/// begin false.
	/// </summary>
	[ThreadStatic]
	private static bool isRendering = false;

	/// <summary>
	/// fontLock, cacheLock and layoutLock are static, so they serialise work across every engine
	/// instance, not just within one.
	/// </summary>
	private static object fontLock = new object();

	private static object cacheLock = new object();

	private static object layoutLock = new object();

	internal bool isReady;

	internal bool isCaching;

	internal bool isFlushing;

	internal GeneratedPdfDocument imageSource;

	private float lineHeight;

	internal ValueList glyphIds;

	internal bool hasOverflow;

	private ColorSpace fillColorSpace;

	private ColorSpace strokeColorSpace;

	private bool hasPendingText;

	private object textMatrix;

	private bool inTextBlock;

	private Stylesheet stylesheet;

	internal bool isPrinting;

	private bool isPaused;

	private PageChangedCallback pageChanged;

	private string currentFontName;

	private bool hasBackground;

	internal bool usesKerning;

	private object fallbackMeasurer;

	private PropertyBag resources;

	private bool isRightToLeft = false;

	internal bool isExporting = false;

	internal float[] tabStops;

	private float opacity = 1f;

	private FontDescriptor fontDescriptor;

	private object layoutEngine;

	private bool clipToBounds = true;

	private bool embedFonts = true;

	private Dictionary<int, TextLayoutContext> contextsByPage;

	private int pageIndex;

	private AssetIndex currentAssets;

	private Rect clipBounds;

	private bool hasSelection;

	private bool isVertical;

	private FontDescriptor fallbackDescriptor;

	private Rect contentBounds;

	private bool isHeader;

	private bool isFooter;

	private AssetIndex fallbackAssets;

	private Rect headerBounds;

	private Rect footerBounds;

	private bool hasHeader;

	private bool hasFooter;

	private bool isLastPage;

	private System.Collections.Generic.Dictionary<string, string> fontAliases;

	private bool isCancelled;

	internal ValueList charCodes;

	internal bool useSubpixel = true;

	internal bool isLegacy = false;

	private PdfDocumentBase animation;

	private List<string> missingFonts;

	/// <summary>
	/// Each inner concurrent map can be updated from several threads, but the outer Dictionary
	/// itself is not safe for concurrent writes.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, System.Collections.Concurrent.ConcurrentDictionary<char, char>> charMappings;
	private System.Collections.Generic.Dictionary<string, EmbeddedFont> embeddedFonts;
	private System.Collections.Generic.Dictionary<string, System.Collections.Concurrent.ConcurrentDictionary<int, GlyphMetrics>> glyphMetrics;
	internal bool isTracked = false;
	#endregion private variables

	#region ctors
	internal ContentGraphics(AssetIndex assets, LayoutFactory factory, object provider)
	{
		if (provider == null)
		{
			// The provider is checked before the factory, so when both are null the provider's
			// argument name is reported.
			throw new ArgumentNullException(StringLookup.Get(-1029649672));
		}
		if (factory == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029649691));
		}
		fontProvider = provider;
		layoutFactory = factory;
		// assets is not checked and may be null.
		assetIndex = assets;
		// Initialize runs last, after all three dependencies are stored.
		Initialize();
	}

	/// <summary>
	/// Creates the per-engine state: the saved-context stack, the glyph cache and the resource
	/// dictionary.
	/// </summary>
	private void Initialize()
	{
		contextStack = new Stack<TextLayoutContext>();
		glyphCache = new System.Collections.Generic.Dictionary<GlyphKey, object>();
		resources = new PropertyBag();
		isInitialized = true;
	}
	#endregion ctors

	/// <summary>
	/// Attaches the document the engine draws for.
	/// </summary>
	internal void SetDocument(PdfDocumentBase document)
	{
		animation = document;
	}

	/// <summary>
	/// Sets the document's default colour space, the one colours are given in.
	/// </summary>
	internal void SetColorSpace(ColorSpace space)
	{
		colorSpace = space;
	}

	#region private classes
	/// <summary>
	/// Key for glyphCache. Two keys are equal when x, y and styleKey all match, and because
	/// float.Equals is used, NaN equals NaN.
	/// </summary>
	private struct GlyphKey
	{
		internal float x;
		internal float y;
		internal BlendMode styleKey;

		internal GlyphKey(float keyX, float keyY, BlendMode keyStyle)
		{
			x = keyX;
			y = keyY;
			styleKey = keyStyle;
		}

		#region public methods
		public override bool Equals(object obj)
		{
			bool result = false;
			if (obj != null)
			{
				if (obj is GlyphKey)
				{
					GlyphKey other = (GlyphKey)(obj);
					result = true;
					result &= (this.y.Equals(other.y));
					result &= (this.x.Equals(other.x));
					result &= (this.styleKey == other.styleKey);
				}
			}
			return result;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion public methods
	}

	/// <summary>
	/// HitCounter and MissCounter each wrap a single mutable int in a reference type, so every
	/// holder of the same instance sees the same count.
	/// </summary>
	private sealed class HitCounter
	{
		public int hits;
	}

	private sealed class MissCounter
	{
		public int misses;
	}
	#endregion private classes

	#region internal delegates
	/// <summary>
	/// Delegate type of the pageChanged field; it is called with a Stylesheet.
	/// </summary>
	internal delegate void PageChangedCallback(Stylesheet stylesheet);

	/// <summary>
	/// Delegate type of the factory passed to the constructor; calling it yields a CssRules.
	/// </summary>
	internal delegate CssRules LayoutFactory();
	#endregion internal delegates

	/// <summary>
	/// Sets the opacity the content is drawn with (0 to 1).
	/// </summary>
	internal void SetOpacity(float value)
	{
		opacity = value;
	}

	/// <summary>
	/// Appends content-stream operators to the stream the engine draws into (the provider given
	/// to the constructor). The operators give coordinates from the top-left corner of the
	/// engine's area with y down; they are wrapped in a state that turns them to the stream's.
	/// </summary>
	internal void AppendContent(string operators)
	{
		byte[] data = System.Text.Encoding.ASCII.GetBytes("q 1 0 0 -1 0 " + WriterState.Number(assetIndex.GetHeight()) + " cm\n" + operators + "Q\n");
		((PdfStreamObject)fontProvider).WriteData(data);
	}
}
#endregion ContentGraphics
