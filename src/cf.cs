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
      this.GetDictionary().SetItem("AP_DAT_FtxC", this.textColor.ToPdfArray());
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
      this.GetDictionary().SetItem("AP_DAT_Q", new NumericValue((int)this.textAlignment));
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
      this.GetDictionary().SetItem("AP_DAT_BdrC", this.borderColor.ToPdfArray());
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
        this.GetDictionary().SetItem("AP_DAT_BgC", this.fillColor.ToPdfArray());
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
  /// <summary>
  /// Takes the values the appearance is drawn from out of the loaded dictionary: the text, border
  /// and fill colours, the overlay text, whether it repeats, and its alignment.
  /// </summary>
  private void UpdateAppearance(PropertyBag dictionary)
  {
    this.textColor = TextBoxField.ReadColor(dictionary, "AP_DAT_FtxC");
    this.borderColor = TextBoxField.ReadColor(dictionary, "AP_DAT_BdrC");
    this.fillColor = TextBoxField.ReadColor(dictionary, "AP_DAT_BgC");
    EncodedText text = PdfReader.Resolve(dictionary.Get("AP_DAT_FonT")) as EncodedText;
    this.overlayText = text == null ? string.Empty : text.Decode();
    BlobValue repeat = PdfReader.Resolve(dictionary.Get("AP_DAT_Repeat")) as BlobValue;
    this.repeatText = repeat != null && repeat.GetValue();
    NumericValue alignment = PdfReader.Resolve(dictionary.Get("AP_DAT_Q")) as NumericValue;
    this.textAlignment = alignment == null ? TextAlignment.Left : (TextAlignment) alignment.ToInt32();
    this.isApplied = false;
  }

  /// <summary>
  /// A change of what the appearance shows: the appearance drawn so far is dropped, to be drawn
  /// again, and the change is reported under its tag.
  /// </summary>
  private void UpdateAppearance(string tag)
  {
    this.appearanceStream = null;
    this.isApplied = false;
    this.MarkModified(tag);
  }

  /// <summary>
  /// A colour entry of the dictionary (an array of gray, RGB or CMYK components, 0..1); the empty
  /// colour when there is none.
  /// </summary>
  private static ColorValue ReadColor(PropertyBag dictionary, string key)
  {
    ValueList components = PdfReader.Resolve(dictionary.Get(key)) as ValueList;
    if (components == null)
      return ColorValue.CreateEmpty();
    int count = components.Count();
    if (count == 1)
      return new ColorValue(MarkupAnnotation.ReadNumber(components[0]));
    if (count == 3)
      return new ColorValue((byte) (MarkupAnnotation.ReadNumber(components[0]) * 255f), (byte) (MarkupAnnotation.ReadNumber(components[1]) * 255f), (byte) (MarkupAnnotation.ReadNumber(components[2]) * 255f));
    if (count == 4)
      return new ColorValue(MarkupAnnotation.ReadNumber(components[0]), MarkupAnnotation.ReadNumber(components[1]), MarkupAnnotation.ReadNumber(components[2]), MarkupAnnotation.ReadNumber(components[3]));
    return ColorValue.CreateEmpty();
  }

  private ColorValue GetTextColor() => this.textColor;

  private ColorValue GetBorderColor() => this.borderColor;

  private ColorValue GetFillColor() => this.fillColor;

  private TextAlignment GetTextAlignment() => this.textAlignment;

  private string GetOverlayText() => this.overlayText;

  private bool GetRepeatText() => this.repeatText;

  /// <summary>
  /// The font of the overlay text when none was set: Helvetica 12.
  /// </summary>
  private FontBase GetFont()
  {
    return new TextLayoutEngine(FontFamilyName.Helvetica, 12f);
  }

  /// <summary>
  /// Applies the redaction: the annotation is flattened into the page (the annotation's Flatten
  /// flag) and counts as applied.
  /// </summary>
  private void ApplyFlattening()
  {
    base.Flatten = true;
    this.isApplied = true;
  }

  /// <summary>
  /// The areas the annotation covers: one rectangle for each four points of /QuadPoints, or the
  /// annotation's /Rect when it has none.
  /// </summary>
  private void LoadBounds()
  {
    List<Rect> bounds = new List<Rect>();
    ValueList points = PdfReader.Resolve(this.GetDictionary().Get("QuadPoints")) as ValueList;
    int count = points == null ? 0 : points.Count();
    for (int i = 0; i + 7 < count; i += 8)
    {
      float left = float.MaxValue, bottom = float.MaxValue, right = float.MinValue, top = float.MinValue;
      for (int j = 0; j < 8; j += 2)
      {
        float x = MarkupAnnotation.ReadNumber(points[i + j]);
        float y = MarkupAnnotation.ReadNumber(points[i + j + 1]);
        left = Math.Min(left, x);
        right = Math.Max(right, x);
        bottom = Math.Min(bottom, y);
        top = Math.Max(top, y);
      }
      bounds.Add(new Rect(left, bottom, right - left, top - bottom));
    }
    if (bounds.Count == 0)
      bounds.Add(this.ReadRect(this.GetDictionary(), this.reader));
    this.boundsCollection = bounds;
  }

  /// <summary>
  /// The rectangles with a positive width and height (a negative size flips the rectangle over
  /// its corner); null gives an empty list.
  /// </summary>
  private List<Rect> NormalizeBounds(List<Rect> bounds)
  {
    List<Rect> normalized = new List<Rect>();
    if (bounds == null)
      return normalized;
    foreach (Rect rect in bounds)
    {
      float x = rect.GetWidth() < 0f ? rect.GetLeft() + rect.GetWidth() : rect.GetLeft();
      float y = rect.GetHeight() < 0f ? rect.GetTop() + rect.GetHeight() : rect.GetTop();
      float width = Math.Abs(rect.GetWidth());
      float height = Math.Abs(rect.GetHeight());
      if (width > 0f && height > 0f)
        normalized.Add(new Rect(x, y, width, height));
    }
    return normalized;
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
    : base(original)
  {
    this.value = original.value;
  }

  public override string ToString()
  {
    // Produces the fixed prefix, then " { ", the members written by AppendMembers, a space only if
    // any were written, and a closing brace.
    StringBuilder stringBuilder = new StringBuilder("PdfUriGoToAction");
    stringBuilder.Append(" { ");
    if (this.AppendMembers(stringBuilder))
      stringBuilder.Append(' ');
    stringBuilder.Append('}');
    return stringBuilder.ToString();
  }

  public static bool operator !=(BoolFlagSet left, BoolFlagSet right) => !(left == right);

  public static bool operator ==(BoolFlagSet left, BoolFlagSet right)
  {
    // The reference check makes two nulls equal. A null left side with a non-null right side
    // returns false without calling Equals.
    if (object.ReferenceEquals(left, right))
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
    if (this == (object) other)
      return true;
    // Equal only when the base parts match and the two flag values are equal.
    return base.Equals(other) && EqualityComparer<bool>.Default.Equals(this.value, other.value);
  }
}
