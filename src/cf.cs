/*
 * Defines the state and setup for several PDF-writing pieces: a two-colour gradient brush, a
 * markup annotation, a base class for form fields, a destination builder, a comparer for placed
 * images and static tables of fallback font families. Most objects keep their real state in an
 * underlying PDF dictionary. A setter writes a key there and then calls UpdateAppearance or
 * Refresh with a tag, so the stored appearance or entry is rebuilt from the new value. Form field
 * flag properties read, set or clear single bits of one shared flags bitmask. The font tables are
 * filled once in a static constructor, while the name lists built from them are computed lazily on
 * first use.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using SkiaSharp;

internal sealed partial class TwoPointGradient : Renderer2
{
  /// <summary>
  /// The start point and extent describe one end of the gradient, and the end point and extent
  /// describe the other; both extents default to 0.
  /// </summary>
  private FloatPoint startPoint;
  private float startExtent = 0.0f;
  private FloatPoint endPoint;
  private float endExtent = 0.0f;
  private ColorValue[] colors;
  private TextRunCollection colorBlend;
  private GradientFunction function = (GradientFunction) null;
  private Rect bounds;

  /// <summary>
  /// Chains to the private constructor first, so the colour array and blend exist before geometry
  /// is applied. Zero extents pass the checks; only negative ones throw.
  /// </summary>
  public TwoPointGradient(FloatPoint startPoint, float startExtent, FloatPoint endPoint, float endExtent, ColorValue startColor, ColorValue endColor)
    : this(startColor, endColor)
  {
    if ((double) startExtent < 0.0)
      throw new ArgumentOutOfRangeException("Angle", "If angle is specified it must be bigger than 0.");
    if ((double) endExtent < 0.0)
      throw new ArgumentOutOfRangeException("AngleExtent", "If angle is specified it must be bigger than 0.");
    this.endPoint = endPoint;
    this.startPoint = startPoint;
    this.startExtent = startExtent;
    this.endExtent = endExtent;
    // Runs last, after all four geometry fields are assigned and the two-stop blend is already
    // built.
    this.SetupGradient(this.startPoint, this.endPoint, this.startExtent, this.endExtent);
  }

  /// <summary>
  /// Builds the colour state shared by all gradients of this type: two colours and a blend with
  /// exactly two stops.
  /// </summary>
  private TwoPointGradient(ColorValue startColor, ColorValue endColor)
    : base(new PropertyBag())
  {
    this.colors = new ColorValue[2]{ startColor, endColor };
    this.InitializeColors(this.colors);
    this.colorBlend = new TextRunCollection(2);
    // The stop at 0 takes the start colour and the stop at 1 takes the end colour; both arrays
    // have length 2 to match the collection size.
    this.colorBlend.SetPositions(new float[2]{ 0.0f, 1f });
    this.colorBlend.SetColors(this.colors);
    // Called only after colours and blend are set, so initialization sees a complete colour setup.
    this.Initialize();
  }
}

internal sealed partial class TextBoxField : MarkupAnnotation
{
  private BorderFormat border = new BorderFormat();
  private string overlayText = string.Empty;
  private ColorValue borderColor;
  private ColorValue fillColor;
  private ColorValue textColor;
  private bool repeatText = false;
  private FontBase font;
  private TextAlignment textAlignment;
  private PdfReader reader;
  private bool isApplied;
  private bool flatten;
  private System.IO.MemoryStream appearanceStream;
  private Document document;
  private TextDecoder textDecoder;
  /// <summary>
  /// Internal read-only marker, false by default; it is not updated by the setters shown here.
  /// </summary>
  internal bool isReadOnly = false;
  private List<Rect> boundsCollection;
  private ValueList values;
  internal bool boundsDirty;
  private PropertyBag resources = new PropertyBag();

  /// <summary>
  /// The appearance is built straight from the loaded dictionary, so a freshly read annotation
  /// already reflects its stored keys.
  /// </summary>
  internal TextBoxField(PropertyBag dictionary, PdfReader reader)
    : base(dictionary, reader)
  {
    this.reader = reader;
    this.UpdateAppearance(dictionary);
  }

  public ReviewCollection ReviewHistory
  {
    get
    {
      // Created on first access with the flag set to true and reused afterwards; Comments below
      // builds the same kind of collection with false.
      if (this.reviewHistoryCache == null)
        this.reviewHistoryCache = new ReviewCollection(this.Page, this.GetDictionary(), true);
      return this.reviewHistoryCache;
    }
  }

  public ReviewCollection Comments
  {
    get
    {
      if (this.commentsCache == null)
        this.commentsCache = new ReviewCollection(this.Page, this.GetDictionary(), false);
      return this.commentsCache;
    }
  }

  public ColorValue TextColor
  {
    get => this.GetTextColor();
    set
    {
      // A fully transparent colour (alpha 0) is kept in the field, but the dictionary entry and
      // the appearance are left unchanged.
      this.textColor = value;
      if (this.textColor.GetAlpha() == 0)
        return;
      // The colour is stored as a PDF array before the rebuild, so the tagged appearance update
      // reads the new value.
      this.GetDictionary().SetItem("AP_DAT_FtxC", (NodeValue) this.textColor.ToPdfArray());
      this.UpdateAppearance("AP_t1");
    }
  }

  public TextAlignment TextAlignment
  {
    get => this.GetTextAlignment();
    set
    {
      this.textAlignment = value;
      // Alignment is stored as its integer enum value, not as a name.
      this.GetDictionary().SetItem("AP_DAT_Q", (NodeValue) new NumericValue((int) this.textAlignment));
      this.UpdateAppearance("AP_t2");
    }
  }

  public BorderFormat Border
  {
    get => this.border;
    set
    {
      // Only the field and the appearance change; no dictionary key is written for the border.
      this.border = value;
      this.UpdateAppearance("AP_t5");
    }
  }

  public string OverlayText
  {
    get => this.GetOverlayText();
    set
    {
      this.overlayText = value;
      // The text is written to the dictionary first, so the rebuild that follows uses the new
      // string.
      this.GetDictionary().SetString("AP_DAT_FonT", this.overlayText);
      this.UpdateAppearance("AP_DAT_FonT");
    }
  }

  public FontBase Font
  {
    // An explicitly assigned font takes priority; otherwise the font is resolved through GetFont
    // on every read.
    get => this.font != null ? this.font : this.GetFont();
    set
    {
      this.font = value;
      // Like Border, this setter writes no dictionary key and only triggers a tagged appearance
      // rebuild.
      this.UpdateAppearance(StringLookup.GetString(-1029361692));
    }
  }

  public ColorValue BorderColor
  {
    get => this.GetBorderColor();
    set
    {
      this.borderColor = value;
      if (this.borderColor.GetAlpha() == 0)
        return;
      this.GetDictionary().SetItem("AP_DAT_BdrC", (NodeValue) this.borderColor.ToPdfArray());
      this.UpdateAppearance("AP_t4");
    }
  }

  public ColorValue AppearanceFillColor
  {
    get => this.GetFillColor();
    set
    {
      this.fillColor = value;
      // A visible colour is written and the appearance is rebuilt. A transparent one calls the
      // single-argument SetItem on the key only when the key already exists, and it never rebuilds
      // the appearance.
      if (this.fillColor.GetAlpha() != 0)
      {
        this.GetDictionary().SetItem("AP_DAT_BgC", (NodeValue) this.fillColor.ToPdfArray());
        this.UpdateAppearance("AP_t3");
      }
      else
      {
        if (!this.GetDictionary().ContainsKey("AP_DAT_BgC"))
          return;
        this.GetDictionary().SetItem("AP_DAT_BgC");
      }
    }
  }

  public bool RepeatText
  {
    get => this.GetRepeatText();
    set
    {
      this.repeatText = value;
      this.GetDictionary().SetBoolean("AP_DAT_Repeat", this.repeatText);
      this.UpdateAppearance("AP_t6");
    }
  }

  public bool Flatten
  {
    get => this.flatten;
    set
    {
      this.flatten = value;
      // Setting false only records the flag. Every assignment of true runs ApplyFlattening again
      // immediately.
      if (!this.flatten)
        return;
      this.ApplyFlattening();
    }
  }

  public List<Rect> BoundsCollection
  {
    get
    {
      // A null or empty list triggers LoadBounds, so an empty list assigned through the setter is
      // replaced by loaded bounds on the next read.
      if (this.boundsCollection == null || this.boundsCollection.Count == 0)
        this.LoadBounds();
      return this.boundsCollection;
    }
    set
    {
      // The order matters: normalize the input, rebuild the appearance from it, and only then
      // clear the dirty marker.
      this.boundsCollection = this.NormalizeBounds(value);
      this.UpdateAppearance("AP_0");
      this.boundsDirty = false;
    }
  }
}

internal sealed class NamedPointShape : ShapeBase
{
  internal FloatPoint[] points;
  private ResourceProvider resources;
  private string name;
  private string subtype;
  private string label;

  /// <summary>
  /// With this constructor, points stays null until it is assigned.
  /// </summary>
  internal NamedPointShape(string name) => this.name = name;

  internal NamedPointShape(string name, FloatPoint[] points)
  {
    this.name = name;
    this.points = points;
  }
}

/// <summary>
/// Reads the matrix's width and height once at construction; the offsets start at 0.
/// </summary>
internal sealed class SizeMetrics
{
  private int offsetX;
  private int offsetY;
  private int width;
  private int height;
  private BitMatrix matrix;

  internal SizeMetrics(BitMatrix matrix)
  {
    this.matrix = matrix;
    this.height = matrix.GetHeight();
    this.width = matrix.GetWidth();
  }
}

internal sealed class ItemComparer2 : System.Collections.IComparer
{
  /// <summary>
  /// Orders markers by page index, then top, then left, then larger height first, then larger width
  /// first.
  /// </summary>
  public int Compare(object left, object right)
  {
    // Any argument that is not a PageMarker throws instead of being compared.
    if (!(left is PageMarker) || !(right is PageMarker))
      throw new Exception("Images can be added only with PdfImageLayouterState class.");
    PageMarker first = (PageMarker) left;
    PageMarker second = (PageMarker) right;
    if (first.GetPageIndex() < second.GetPageIndex())
      return -1;
    if (first.GetPageIndex() > second.GetPageIndex())
      return 1;
    if (first.GetBounds().GetTop() != second.GetBounds().GetTop())
      return (int) (first.GetBounds().GetTop() - second.GetBounds().GetTop());
    if (first.GetBounds().GetLeft() != second.GetBounds().GetLeft())
      return (int) (first.GetBounds().GetLeft() - second.GetBounds().GetLeft());
    if (first.GetBounds().GetHeight() != second.GetBounds().GetHeight())
      return (int) (-first.GetBounds().GetHeight() + second.GetBounds().GetHeight());
    if (first.GetBounds().GetWidth() != second.GetBounds().GetWidth())
      return (int) (-first.GetBounds().GetWidth() + second.GetBounds().GetWidth());
    return -1;
  }
}

internal static partial class FontFallbackTables
{
  /// <summary>
  /// A thread-safe cache keyed by a name plus two flags, holding raw bytes together with a string.
  /// </summary>
  private static readonly ConcurrentDictionary<(string, bool, bool), (byte[], string)> fontDataCache = new ConcurrentDictionary<(string, bool, bool), (byte[], string)>();
  private static SKTypeface defaultTypeface = (SKTypeface) null;
  /// <summary>
  /// Typeface lookups ignore case, so different casings of a family name share one entry.
  /// </summary>
  private static readonly ConcurrentDictionary<string, SKTypeface> typefaceCache = new ConcurrentDictionary<string, SKTypeface>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
  private static readonly string[] defaultFamilies = new string[4]
  {
    "Segoe UI",
    "Arial",
    "Helvetica",
    "Tahoma"
  };
  private static readonly string[] complexScriptFamilies = new string[4]
  {
    "Noto Sans Thai",
    "Noto Sans Devanagari",
    "Noto Sans Arabic",
    "Noto Sans Hebrew"
  };
  private static readonly string[] fallbackFamilies = new string[8]
  {
    "Segoe UI",
    "Yu Gothic UI",
    "Meiryo",
    "Noto Sans CJK SC",
    "Segoe UI",
    "Arial",
    "Noto Sans CJK KR",
    "Tahoma"
  };
  /// <summary>
  /// The name list is built by LoadFontNames on first access of Value and reused afterwards.
  /// </summary>
  internal static readonly Lazy<string[]> fontNames = new Lazy<string[]>(new Func<string[]>(FontFallbackTables.FallbackDelegates.Instance.LoadFontNames));
  internal static readonly HashSet<string> monospaceFamilies;
  internal static readonly HashSet<string> serifFamilies;
  private static readonly string[] preferredFamilies;
  internal static readonly KeyValuePair<ScriptType, string>[] scriptFonts;
  internal static readonly Lazy<KeyValuePair<ScriptType, string>[]> scriptFontNames;

  /// <summary>
  /// Fills the two case-insensitive sets, the preferred list and the script table once per process,
  /// and then sets up the lazy script-name list.
  /// </summary>
  static FontFallbackTables()
  {
    HashSet<string> stringSet1 = new HashSet<string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
    stringSet1.Add("Noto Sans Devanagari");
    stringSet1.Add("Noto Sans Hebrew");
    stringSet1.Add("Noto Sans Bengali");
    stringSet1.Add("Noto Sans Tamil");
    stringSet1.Add("Noto Sans Telugu");
    stringSet1.Add("Noto Sans Gujarati");
    stringSet1.Add("Noto Sans Gurmukhi");
    stringSet1.Add("Noto Sans Kannada");
    stringSet1.Add("Noto Sans Malayalam");
    stringSet1.Add("Noto Sans Oriya");
    stringSet1.Add("Noto Sans Sinhala");
    stringSet1.Add("Noto Sans Ethiopic");
    stringSet1.Add("Noto Sans Khmer");
    stringSet1.Add("Noto Sans Lao");
    stringSet1.Add("Noto Sans Myanmar");
    stringSet1.Add("Noto Sans Tibetan");
    FontFallbackTables.monospaceFamilies = stringSet1;
    HashSet<string> stringSet2 = new HashSet<string>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
    stringSet2.Add("Segoe UI");
    stringSet2.Add("Helvetica");
    stringSet2.Add("Helvetica Neue");
    stringSet2.Add("Arimo");
    stringSet2.Add("Liberation Sans");
    stringSet2.Add("TeX Gyre Heros");
    stringSet2.Add("Open Sans");
    stringSet2.Add("Source Sans 3");
    stringSet2.Add("Source Sans Pro");
    stringSet2.Add("PT Sans");
    stringSet2.Add("Google Sans");
    stringSet2.Add("Ubuntu");
    stringSet2.Add("Cantarell");
    FontFallbackTables.serifFamilies = stringSet2;
    string[] strArray = new string[9]
    {
      "Open Sans", "Segoe UI", "Helvetica", "Source Sans Pro", "Google Sans", "Segoe UI", "Ubuntu", "Cantarell", "Noto Sans CJK JP"
    };
    FontFallbackTables.preferredFamilies = strArray;
    // The declared size of 45 must equal the number of entries, so adding or removing a mapping
    // also needs this size changed. Several scripts can share one family, as Chinese and Bopomofo
    // do here.
    FontFallbackTables.scriptFonts = new KeyValuePair<ScriptType, string>[45]
    {
      FontFallbackTables.CreateEntry(ScriptType.Japanese, "Noto Sans CJK JP"),
      FontFallbackTables.CreateEntry(ScriptType.Korean, "Noto Sans CJK KR"),
      FontFallbackTables.CreateEntry(ScriptType.Chinese, "Noto Sans CJK TC"),
      FontFallbackTables.CreateEntry(ScriptType.Bopomofo, "Noto Sans CJK TC"),
      FontFallbackTables.CreateEntry(ScriptType.Hindi, "Noto Sans Devanagari"),
      FontFallbackTables.CreateEntry(ScriptType.Arabic, "Noto Sans Arabic"),
      FontFallbackTables.CreateEntry(ScriptType.Hebrew, "Noto Sans Hebrew"),
      FontFallbackTables.CreateEntry(ScriptType.Thai, "Noto Sans Thai"),
      FontFallbackTables.CreateEntry(ScriptType.Tamil, "Noto Sans Tamil"),
      FontFallbackTables.CreateEntry(ScriptType.Bengali, "Noto Sans Bengali"),
      FontFallbackTables.CreateEntry(ScriptType.Telugu, "Noto Sans Telugu"),
      FontFallbackTables.CreateEntry(ScriptType.Gujarati, "Noto Sans Gujarati"),
      FontFallbackTables.CreateEntry(ScriptType.Malayalam, "Noto Sans Malayalam"),
      FontFallbackTables.CreateEntry(ScriptType.Kannada, "Noto Sans Kannada"),
      FontFallbackTables.CreateEntry(ScriptType.Odia, "Noto Sans Oriya"),
      FontFallbackTables.CreateEntry(ScriptType.Gurmukhi, "Noto Sans Gurmukhi"),
      FontFallbackTables.CreateEntry(ScriptType.Sinhala, "Noto Sans Sinhala"),
      FontFallbackTables.CreateEntry(ScriptType.Burmese, "Noto Sans Myanmar"),
      FontFallbackTables.CreateEntry(ScriptType.Khmer, "Noto Sans Khmer"),
      FontFallbackTables.CreateEntry(ScriptType.Lao, "Noto Sans Lao"),
      FontFallbackTables.CreateEntry(ScriptType.Georgian, "Noto Sans Georgian"),
      FontFallbackTables.CreateEntry(ScriptType.Armenian, "Noto Sans Armenian"),
      FontFallbackTables.CreateEntry(ScriptType.Mongolian, "Noto Sans Mongolian"),
      FontFallbackTables.CreateEntry(ScriptType.Tibetan, "Noto Sans Tibetan"),
      FontFallbackTables.CreateEntry(ScriptType.Ethiopic, "Noto Sans Ethiopic"),
      FontFallbackTables.CreateEntry(ScriptType.Syriac, "Noto Sans Syriac"),
      FontFallbackTables.CreateEntry(ScriptType.Vietnamese, "Noto Sans"),
      FontFallbackTables.CreateEntry(ScriptType.Yi, "Noto Sans Yi"),
      FontFallbackTables.CreateEntry(ScriptType.NKo, "Noto Sans NKo"),
      FontFallbackTables.CreateEntry(ScriptType.Thaana, "Noto Sans Thaana"),
      FontFallbackTables.CreateEntry(ScriptType.Cherokee, "Noto Sans Cherokee"),
      FontFallbackTables.CreateEntry(ScriptType.Canadian, "Noto Sans Canadian Aboriginal"),
      FontFallbackTables.CreateEntry(ScriptType.NewTaiLue, "Noto Sans New Tai Lue"),
      FontFallbackTables.CreateEntry(ScriptType.TaiLe, "Noto Sans Tai Le"),
      FontFallbackTables.CreateEntry(ScriptType.PhagsPa, "Noto Sans PhagsPa"),
      FontFallbackTables.CreateEntry(ScriptType.Javanese, "Noto Sans Javanese"),
      FontFallbackTables.CreateEntry(ScriptType.OlChiki, "Noto Sans Ol Chiki"),
      FontFallbackTables.CreateEntry(ScriptType.Osmanya, "Noto Sans Osmanya"),
      FontFallbackTables.CreateEntry(ScriptType.SoraSompeng, "Noto Sans Sora Sompeng"),
      FontFallbackTables.CreateEntry(ScriptType.Tifinagh, "Noto Sans Tifinagh"),
      FontFallbackTables.CreateEntry(ScriptType.Buginese, "Noto Sans Buginese"),
      FontFallbackTables.CreateEntry(ScriptType.Lisu, "Noto Sans Lisu"),
      FontFallbackTables.CreateEntry(ScriptType.Mathematics, "Noto Sans Math"),
      FontFallbackTables.CreateEntry(ScriptType.Symbols, "Noto Sans Symbols"),
      FontFallbackTables.CreateEntry(ScriptType.Emoji, "Noto Color Emoji")
    };
    // Deferred like fontNames; BuildScriptFontNames runs only when Value is first read.
    FontFallbackTables.scriptFontNames = new Lazy<KeyValuePair<ScriptType, string>[]>(new Func<KeyValuePair<ScriptType, string>[]>(FontFallbackTables.FallbackDelegates.Instance.BuildScriptFontNames));
  }

  [Serializable]
  private sealed partial class FallbackDelegates
  {
    public static Func<char, bool> charPredicate;
    public static Func<KeyValuePair<string, SKTypeface>, string> keyValueSelector;
    public static Func<string, string> stringSelector;
    public static Func<string, bool> stringPredicate;
    public static Func<string, string> stringTransform;
    public static Func<string, bool> stringFilter;
    /// <summary>
    /// The single shared instance whose methods back the lazy initializers above.
    /// </summary>
    public static readonly FontFallbackTables.FallbackDelegates Instance = new FontFallbackTables.FallbackDelegates();

    /// <summary>
    /// The family names of the fonts installed on the machine, as the platform's font manager lists them.
    /// </summary>
    public string[] LoadFontNames()
    {
      return SKFontManager.Default.GetFontFamilies();
    }
  }

  private sealed class StringCapture
  {
    public string value;
  }

  private sealed class ListCapture
  {
    public List<string> firstList;
    public List<string> secondList;
  }

  private sealed class NameCapture
  {
    public string name;
  }

  private sealed class RangeCapture
  {
    public int start;
    public int end;
    /// <summary>
    /// Besides its start and end, a range points to a NameCapture, which carries its name.
    /// </summary>
    public FontFallbackTables.NameCapture nameHolder;
  }

  private sealed class AssemblyCapture
  {
    public Assembly assembly;
  }

  private sealed class TextCapture
  {
    public string text;
  }
}

internal sealed partial class BoolFlagSet : RecordBase, IEquatable<BoolFlagSet>
{
  private readonly bool value;

  public BoolFlagSet(bool value) => this.value = value;

  /// <summary>
  /// Copies the base record state first, then the flag value.
  /// </summary>
  private BoolFlagSet(BoolFlagSet original)
    : base((RecordBase) original)
  {
    this.value = original.value;
  }

  public override string ToString()
  {
    // Produces the fixed prefix, then " { ", the members written by PrintMembers, a space only if
    // any were written, and a closing brace.
    StringBuilder stringBuilder = new StringBuilder("PdfUriGoToAction");
    stringBuilder.Append(" { ");
    if (this.PrintMembers(stringBuilder))
      stringBuilder.Append(' ');
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }

  public static bool operator !=(BoolFlagSet left, BoolFlagSet right) => !(left == right);

  public static bool operator ==(BoolFlagSet left, BoolFlagSet right)
  {
    // The reference check makes two nulls equal. A null left side with a non-null right side
    // returns false without calling Equals.
    if (object.ReferenceEquals((object) left, (object) right))
      return true;
    return (object) left != null && left.Equals(right);
  }

  public override int GetHashCode()
  {
    // Combines the base hash, multiplied by a fixed constant, with the hash of the flag, so
    // records differing only in the flag usually hash differently.
    return base.GetHashCode() * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(this.value);
  }

  public override bool Equals(object obj) => this.Equals(obj as BoolFlagSet);

  /// <summary>
  /// A comparison against a RecordBase is routed through the object overload, which casts to this
  /// type.
  /// </summary>
  public sealed override bool Equals(RecordBase other) => this.Equals((object) other);

  public bool Equals(BoolFlagSet other)
  {
    if ((object) this == (object) other)
      return true;
    // Equal only when the base parts match and the two flag values are equal.
    return base.Equals((RecordBase) other) && EqualityComparer<bool>.Default.Equals(this.value, other.value);
  }
}
