/*
 * A free-text markup annotation whose getters mostly read the current state from the annotation
 * dictionary through Read helpers. On set, a property writes the new value into a field or into
 * the dictionary and then calls Update with a key. Setters that affect the style also mark the
 * appearance as changed and call RefreshStyle before Update. The constructor requires non-null
 * text and applies the supplied dictionary through Update before storing the reader.
 */
using System;
using System.Globalization;
using System.IO;

#region FreeTextAnnotation class
internal sealed partial class FreeTextAnnotation : MarkupAnnotation
{
	#region private variables
	private LineEndingKind lineEndingStyle;

	private string markUpText = null;

	private FontBase font;

	private ColorValue markupColor;

	private FloatPoint[] calloutLines = new FloatPoint[0];

	private ColorValue borderColor;

	private PdfReader reader;

	private AnnotationIntentKind intent;

	internal bool isRefreshing = false;

	private bool hasMarkupColor = false;

	private FloatPoint[] calloutPoints = new FloatPoint[0];

	private bool isFontEmbedded = false;

	private bool isAutoSize = false;

	private System.IO.MemoryStream appearanceStream;

	private Document document;

	private TextDecoder decoder;

	private bool complexScript = false;

	private TextAlignment alignment;

	private TextDirectionMode direction;

	private float lineSpacing = 0f;

	private bool wordWrap = true;
	#endregion private variables

	#region ctors
	internal FreeTextAnnotation(PropertyBag dictionary, PdfReader pdfReader, Rect bounds, string text)
		: base(dictionary, pdfReader)
	{
		if (text == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029600168));
		}
		Update(dictionary);
		reader = pdfReader;
	}
	#endregion ctors

	#region properties
	public float LineSpacing
	{
		get
		{
			return lineSpacing;
		}

		set
		{
			lineSpacing = value;
			Update(StringLookup.Get(-1029602357));
		}
	}

	public ReviewCollection ReviewHistory
	{
		get
		{
			// Built once from the page and this annotation's dictionary and then cached; the true
			// flag separates it from the Comments collection, which passes false.
			if (reviewHistoryCache == null)
			{
				reviewHistoryCache = new ReviewCollection(Page, GetDictionary(), true);
			}
			return reviewHistoryCache;
		}
	}

	public ReviewCollection Comments
	{
		get
		{
			if (commentsCache == null)
			{
				commentsCache = new ReviewCollection(Page, GetDictionary(), false);
			}
			return commentsCache;
		}
	}

	public LineEndingKind LineEndingStyle
	{
		get
		{
			// The getter reads the dictionary, not the lineEndingStyle field, so a value written
			// straight into the dictionary is still seen.
			return ReadLineEndingStyle();
		}

		set
		{
			lineEndingStyle = value;
			// The enum name is written as a normalized string before Update runs.
			GetDictionary().SetItem(StringLookup.Get(-1029602951), new NormalizedString(lineEndingStyle.ToString()));
			Update(StringLookup.Get(-1029602307));
		}
	}

	public string MarkUpText
	{
		get
		{
			// A null or empty cached value falls back to the dictionary, so after setting an empty
			// string the getter still returns the stored text.
			if (string.IsNullOrEmpty(markUpText))
			{
				return ReadMarkUpText();
			}
			return markUpText;
		}

		set
		{
			if (value == null)
			{
				// Null is rejected with NullReferenceException rather than ArgumentNullException.
				throw new NullReferenceException(StringLookup.Get(-1029357210));
			}
			// Text is copied only when the value differs, but Update runs on every set.
			if (markUpText != value)
			{
				markUpText = value;
				Text = value;
			}
			Update(StringLookup.Get(-1029600187));
		}
	}

	public AnnotationIntentKind AnnotationIntent
	{
		get
		{
			return ReadAnnotationIntent();
		}

		set
		{
			intent = value;
			GetDictionary().SetItem(StringLookup.Get(-1029602675), new NormalizedString(intent.ToString()));
			Update(StringLookup.Get(-1029602541));
		}
	}

	public FontBase Font
	{
		get
		{
			// Without an assigned font, the getter reads one on every call and does not cache it.
			if (font == null)
			{
				return ReadFont();
			}
			return font;
		}

		set
		{
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.Get(-1029361692));
			}
			font = value;
			appearanceChanged = true;
			RefreshStyle();
			Update(StringLookup.Get(-1029361692));
		}
	}

	public ColorValue TextMarkupColor
	{
		get
		{
			// Reading overwrites markupColor from the dictionary and calls RefreshStyle, so the
			// getter has side effects.
			markupColor = ReadTextMarkupColor();
			RefreshStyle();
			return markupColor;
		}

		set
		{
			markupColor = value;
			hasMarkupColor = true;
			appearanceChanged = true;
			RefreshStyle();
			Update(StringLookup.Get(-1029602516));
		}
	}

	public FloatPoint[] CalloutLines
	{
		get
		{
			return ReadCalloutLines();
		}

		set
		{
			calloutLines = value;
			// With fewer than two points only the field changes: nothing is written to the
			// dictionary and Update is not called.
			if (calloutLines.Length >= 2)
			{
				ValueList coordinates = new ValueList();
				for (int i = 0; i < calloutLines.Length; i++)
				{
					coordinates.Add(new NumericValue(calloutLines[i].GetX()));
					// Y is flipped against the page height, e.g. y 100 on a 792-high page is
					// stored as 692.
					coordinates.Add(new NumericValue(Page.GetPageSize().GetHeight() - calloutLines[i].GetY()));
				}
				GetDictionary().SetItem(StringLookup.Get(-1029602976), coordinates);
				Update(StringLookup.Get(-1029602501));
			}
		}
	}

	public ColorValue BorderColor
	{
		get
		{
			return ReadBorderColor();
		}

		set
		{
			// Only a changed colour is written; each channel is divided by 255 and formatted with
			// the invariant culture, so 255, 128, 0 gives 1, about 0.502 and 0.
			if (borderColor != value)
			{
				borderColor = value;
				string colorText = string.Format(System.Globalization.CultureInfo.InvariantCulture, StringLookup.Get(-1029600140), borderColor.GetR() / 255f, borderColor.GetG() / 255f, borderColor.GetB() / 255f);
				GetDictionary().SetItem(StringLookup.Get(-1029333718), new EncodedText(colorText));
				Update(StringLookup.Get(-1029602494));
			}
		}
	}

	public bool ComplexScript
	{
		get
		{
			return complexScript;
		}

		set
		{
			complexScript = value;
			Update(StringLookup.Get(-1029601313));
		}
	}

	public TextAlignment TextAlignment
	{
		get
		{
			return ReadTextAlignment();
		}

		set
		{
			if (TextAlignment != value)
			{
				alignment = value;
				// The alignment is stored as its integer enum value, and only when it changes.
				GetDictionary().SetItem(StringLookup.Get(-1029426333), new NumericValue((int)alignment));
				Update(StringLookup.Get(-1029602444));
			}
		}
	}

	public TextDirectionMode TextDirection
	{
		get
		{
			return direction;
		}

		set
		{
			direction = value;
			Update(StringLookup.Get(-1029602456));
		}
	}
	#endregion properties

	/// <summary>
	/// The callout's line ending, a name under the key the LineEndingStyle setter writes; the last
	/// style set when the entry is absent or names no LineEndingKind.
	/// </summary>
	private LineEndingKind ReadLineEndingStyle()
	{
		NormalizedString name = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029602951))) as NormalizedString;
		LineEndingKind kind;
		return name != null && Enum.TryParse(name.GetName(), out kind) ? kind : lineEndingStyle;
	}

	/// <summary>
	/// The intent, a name under the key the AnnotationIntent setter writes; the last intent set
	/// when the entry is absent or names no AnnotationIntentKind.
	/// </summary>
	private AnnotationIntentKind ReadAnnotationIntent()
	{
		NormalizedString name = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029602675))) as NormalizedString;
		AnnotationIntentKind kind;
		return name != null && Enum.TryParse(name.GetName(), out kind) ? kind : intent;
	}

	/// <summary>
	/// Set when the font or the text colour changes, so that the appearance is made again.
	/// </summary>
	private bool appearanceChanged;

	/// <summary>
	/// The text, from /Contents (or the rich text in /RC).
	/// </summary>
	private string ReadMarkUpText()
	{
		return GetContents();
	}

	/// <summary>
	/// The numbers of the default appearance string (/DA), in order.
	/// </summary>
	private float[] ReadAppearanceNumbers(string op)
	{
		EncodedText appearance = PdfReader.Resolve(GetDictionary().Get("DA")) as EncodedText;
		string[] parts = appearance == null ? new string[0] : appearance.GetText().Split(new[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
		int end = Array.LastIndexOf(parts, op);
		int start = end;
		float value;
		while (start > 0 && float.TryParse(parts[start - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			start--;
		}
		float[] numbers = new float[end < 0 ? 0 : end - start];
		for (int i = 0; i < numbers.Length; i++)
		{
			numbers[i] = float.Parse(parts[start + i], CultureInfo.InvariantCulture);
		}
		return numbers;
	}

	/// <summary>
	/// A Helvetica font of the size the default appearance string sets (Tf), 10 points when it
	/// sets none.
	/// </summary>
	private FontBase ReadFont()
	{
		float[] size = ReadAppearanceNumbers("Tf");
		return new TextLayoutEngine(FontFamilyName.Helvetica, size.Length > 0 && size[size.Length - 1] > 0f ? size[size.Length - 1] : 10f);
	}

	/// <summary>
	/// The text colour the default appearance string sets (rg); the one set last otherwise.
	/// </summary>
	private ColorValue ReadTextMarkupColor()
	{
		if (hasMarkupColor)
		{
			return markupColor;
		}
		float[] rgb = ReadAppearanceNumbers("rg");
		return rgb.Length < 3 ? markupColor : new ColorValue((byte)(rgb[0] * 255f), (byte)(rgb[1] * 255f), (byte)(rgb[2] * 255f));
	}

	/// <summary>
	/// Writes the default appearance string (/DA) from the font and the text colour.
	/// </summary>
	private void RefreshStyle()
	{
		if (isRefreshing || !appearanceChanged)
		{
			return;
		}
		isRefreshing = true;
		FontBase current = font ?? ReadFont();
		ColorValue text = markupColor;
		GetDictionary().SetItem("DA", new EncodedText(string.Format(CultureInfo.InvariantCulture, "/Helv {0} Tf {1} {2} {3} rg",
			current.GetSize(), text.GetRed() / 255f, text.GetGreen() / 255f, text.GetBlue() / 255f)));
		isRefreshing = false;
	}

	/// <summary>
	/// The callout line's points, stored by CalloutLines with y measured from the bottom of the
	/// page, given back with y from the top; the points set last when none are stored.
	/// </summary>
	private FloatPoint[] ReadCalloutLines()
	{
		ValueList coordinates = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029602976))) as ValueList;
		if (coordinates == null || !(Page is DocumentRenderer))
		{
			return calloutLines;
		}
		float height = Page.GetPageSize().GetHeight();
		FloatPoint[] points = new FloatPoint[coordinates.Count() / 2];
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = new FloatPoint(ReadNumber(coordinates[2 * i]), height - ReadNumber(coordinates[2 * i + 1]));
		}
		return points;
	}

	/// <summary>
	/// The border colour from the text BorderColor stores (its first three numbers, 0 to 1); the
	/// one set last when there is none.
	/// </summary>
	private ColorValue ReadBorderColor()
	{
		EncodedText stored = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029333718))) as EncodedText;
		if (stored == null)
		{
			return borderColor;
		}
		System.Collections.Generic.List<float> numbers = new System.Collections.Generic.List<float>();
		foreach (string part in stored.GetText().Split(' '))
		{
			float value;
			if (float.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				numbers.Add(value);
			}
		}
		return numbers.Count < 3 ? borderColor : new ColorValue((byte)(numbers[0] * 255f), (byte)(numbers[1] * 255f), (byte)(numbers[2] * 255f));
	}

	/// <summary>
	/// The alignment stored by TextAlignment as its number; the one set last when absent.
	/// </summary>
	private TextAlignment ReadTextAlignment()
	{
		NumericValue stored = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029426333))) as NumericValue;
		return stored == null ? alignment : (TextAlignment)stored.ToInt32();
	}
}
#endregion FreeTextAnnotation class
