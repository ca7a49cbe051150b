/*
 * The base of the markup annotations (text, shapes, ink, stamps, ...): colour, opacity, text,
 * author, subject, dates and the review caches. To be moved unchanged out of Form.cs.
 */
using System;

internal partial class MarkupAnnotation : PageResource
{
	private PropertyBag sourceDictionary;

	private PdfReader reader;

	private ColorValue color;

	private string text;

	private string author;

	private string subject;

	private DateTime modifiedDate;

	private ColorValue innerColor;

	/// <summary>
	/// Set on every Bounds assignment before validation, so a rejected empty rectangle still leaves
	/// it true.
	/// </summary>
	internal bool boundsChanged;

	private BorderStyle border;

	/// <summary>
	/// Set only after a valid Opacity has been written to the dictionary.
	/// </summary>
	internal bool opacityChanged;

	private bool isLocked;

	internal bool textChanged;

	internal ReviewCollection reviewHistoryCache;

	internal ReviewCollection commentsCache;

	internal bool isRefreshPending;

	internal bool isLayoutPending;

	internal bool isSavePending;

	/// <summary>
	/// An empty value means not loaded yet; the Name getter loads it from the dictionary when the
	/// key is present.
	/// </summary>
	private string name = string.Empty;

	/// <summary>
	/// Defaults to fully opaque until the setter runs.
	/// </summary>
	private float opacity = 1f;

	internal string detailText = string.Empty;

	#region PreBuild

	internal MarkupAnnotation(PropertyBag dictionary, PdfReader pdfReader) : base(dictionary, pdfReader)
	{
		sourceDictionary = dictionary;
		reader = pdfReader;
	}

	#endregion

	#region BuildMethods

	public override ColorValue Color
	{
		get
		{
			return GetColor();
		}
		// Writes through the base property first and then caches the value here; the getter reads
		// through GetColor instead.
		set
		{
			base.Color = value;
			color = value;
		}
	}

	public override float Opacity
	{
		get
		{
			return GetOpacity();
		}
		set
		{
			// The range 0 to 1 is inclusive; a value outside it throws before the field or the
			// dictionary changes.
			if ((value < 0) || (value > 1))
			{
				throw new ArgumentException(StringLookup.sfz(-1029595173));
			}
			opacity = value;
			this.GetDictionary().SetValue(StringLookup.sfz(-1029361961), opacity);
			base.OnPropertyChanged(StringLookup.sfz(-1029595161));
			opacityChanged = true;
		}
	}

	public override ColorValue InnerColor
	{
		get
		{
			return GetInnerColor();
		}
		set
		{
			innerColor = value;
			// A nonzero GetAlpha() stores the ToPdfArray value under the key. A zero removes any existing
			// entry instead. OnPropertyChanged runs in both cases.
			if (innerColor.GetAlpha() != 0)
			{
				this.GetDictionary().Set(StringLookup.sfz(-1029613248), innerColor.ToPdfArray());
			}
			else if (this.GetDictionary().ContainsKey(StringLookup.sfz(-1029613248)))
			{
				this.GetDictionary().Remove(StringLookup.sfz(-1029613248));
			}
			base.OnPropertyChanged(StringLookup.sfz(-1029595371));
		}
	}

	public override string Text
	{
		get
		{
			// A null or empty cached text falls back to GetContents, so setting an empty string reads
			// back whatever GetContents returns.
			if (string.IsNullOrEmpty(text))
			{
				return this.GetContents();
			}
			return text;
		}
		set
		{
			base.Text = value;
			text = value;
			textChanged = true;
		}
	}

	public override string Author
	{
		get
		{
			// Every read refreshes the cached author from GetAuthor, so the field only mirrors the last
			// read or write.
			this.author = this.GetAuthor();
			return this.author;
		}
		set
		{
			// Writes through SetString under one key and reports through OnPropertyChanged under another; Subject
			// follows the same pattern.
			this.author = value;
			this.GetDictionary().SetString(StringLookup.sfz(-1029423772), this.author);
			base.OnPropertyChanged(StringLookup.sfz(-1029363478));
		}
	}

	public override string Subject
	{
		get
		{
			this.subject = this.pvc();
			return this.subject;
		}
		set
		{
			this.subject = value;
			this.GetDictionary().SetString(StringLookup.sfz(-1029302771), this.subject);
			base.OnPropertyChanged(StringLookup.sfz(-1029363687));
		}
	}

	public override DateTime ModifiedDate
	{
		get
		{
			return GetModifiedDate();
		}
		set
		{
			modifiedDate = value;
			this.GetDictionary().Entry(StringLookup.sfz(-1029436914), modifiedDate);
			base.OnPropertyChanged(StringLookup.sfz(-1029595345));
		}
	}

	public string Name
	{
		get
		{
			// Loads from the dictionary only while the cached name is empty, so after the first
			// load later dictionary changes are not seen.
			if (this.name == string.Empty && this.GetDictionary().ContainsKey(StringLookup.sfz(-1029595443)))
			{
				EncodedText storedName = this.GetDictionary().Get(StringLookup.sfz(-1029595443)) as EncodedText;
				this.name = storedName.GetText();
			}
			return this.name;
		}
		set
		{
			// A null or empty name throws. An equal name skips the dictionary write, but OnPropertyChanged runs
			// either way.
			if ((value == null) || (value == string.Empty))
			{
				throw new NullReferenceException(StringLookup.sfz(-1029595486));
			}
			if (this.name != value)
			{
				this.name = value;
				this.GetDictionary()[StringLookup.sfz(-1029595443)] = new EncodedText(this.name);
			}
			base.OnPropertyChanged(StringLookup.sfz(-1029351698));
		}
	}

	public override Rect Bounds
	{
		get
		{
			// Starts from ReadRect's rectangle and flips its y. Example with no box: GetHeight 792, y 100,
			// height 50 gives 792 - 150 = 642.
			Rect rect = ReadRect(GetDictionary(), GetReader());
			string primaryBoxKey = StringLookup.sfz(-1029332491);
			string secondaryBoxKey = StringLookup.sfz(-1029332593);
			if (Page != null && Page.GetRoot().ContainsKey(primaryBoxKey))
			{
				ValueList box = Page.GetRoot().Get(primaryBoxKey) as ValueList;
				if (box == null)
				{
					// The box may be stored directly as an array or behind an ItemWrapper; this
					// lookup unwraps the wrapper.
					box = (Page.GetRoot().Get(primaryBoxKey) as ItemWrapper).GetValue() as ValueList;
				}
				NumericValue left = PdfReader.Resolve(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.Resolve(box[1]) as NumericValue;
				NumericValue right = PdfReader.Resolve(box[2]) as NumericValue;
				NumericValue top = PdfReader.Resolve(box[3]) as NumericValue;
				AssetIndex pageSize = Page.GetSize();
				bool useBox = true;
				// The box is ignored when it starts at 0,0 and neither its right edge equals GetWidth
				// nor its top equals GetHeight. For example, box [0,0,600,800] against 612 and 792 falls
				// back to GetHeight.
				if (left.ToSingle().Equals(0f) && bottom.ToSingle().Equals(0f)
					&& !pageSize.GetWidth().Equals(right.ToSingle())
					&& !pageSize.GetHeight().Equals(top.ToSingle()))
				{
					useBox = false;
				}
				// With the box in use and x not already at the box left, x is shifted by -left and
				// y is flipped against the box top. Example: box [36,36,648,828], x 100, y 100,
				// height 50 gives x 64 and y 828 - 150 = 678.
				if (useBox && !rect.GetX().Equals(left.ToSingle()))
				{
					rect.SetX(rect.GetX() - left.ToSingle());
					rect.SetY(top.ToSingle() - (rect.GetY() + rect.GetHeight()));
				}
				else
				{
					rect.SetY(pageSize.GetHeight() - (rect.GetY() + rect.GetHeight()));
				}
				return rect;
			}
			// Checked only when the first box key is absent. A box with nonpositive left and
			// bottom whose right and top both differ from the page size falls back to GetHeight.
			if (Page != null && Page.GetRoot().ContainsKey(secondaryBoxKey))
			{
				ValueList box = PdfReader.Resolve(Page.GetRoot().Get(secondaryBoxKey)) as ValueList;
				NumericValue left = PdfReader.Resolve(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.Resolve(box[1]) as NumericValue;
				NumericValue right = PdfReader.Resolve(box[2]) as NumericValue;
				NumericValue top = PdfReader.Resolve(box[3]) as NumericValue;
				AssetIndex pageSize = Page.GetSize();
				if (!(left.ToSingle() > 0f) && !(bottom.ToSingle() > 0f)
					&& !pageSize.GetWidth().Equals(right.ToSingle())
					&& !pageSize.GetHeight().Equals(top.ToSingle()))
				{
					rect.SetY(pageSize.GetHeight() - (rect.GetY() + rect.GetHeight()));
				}
				else
				{
					rect.SetX(rect.GetX() - left.ToSingle());
					// A positive bottom paired with a zero top cannot serve as a flip origin, so
					// GetHeight is used instead.
					if (bottom.ToSingle() > 0f && top.ToSingle() == 0f)
					{
						rect.SetY(pageSize.GetHeight() - (rect.GetY() + rect.GetHeight()));
					}
					else
					{
						rect.SetY(top.ToSingle() - (rect.GetY() + rect.GetHeight()));
					}
				}
			}
			else if (Page != null)
			{
				AssetIndex pageSize = Page.GetSize();
				rect.SetY(pageSize.GetHeight() - (rect.GetY() + rect.GetHeight()));
			}
			else
			{
				// Without a page there is no height to flip against, so y only moves by the
				// rectangle's height.
				rect.SetY(rect.GetY() + rect.GetHeight());
			}
			return rect;
		}
		set
		{
			// Applies the same placement rules as the getter in the write direction. With the
			// first box, x is shifted by +left, and the box is used only when its top is nonzero.
			Rect rect = value;
			boundsChanged = true;
			// An empty rectangle throws, except on ReviewPanel instances, which accept it.
			if (rect == Rect.Empty && !(this is ReviewPanel))
			{
				throw new NullReferenceException(StringLookup.sfz(-1029582325));
			}
			AssetIndex pageSize = Page.GetSize();
			float pageHeight = pageSize.GetHeight();
			string primaryBoxKey = StringLookup.sfz(-1029332491);
			string secondaryBoxKey = StringLookup.sfz(-1029332593);
			if (Page != null && Page.GetRoot().ContainsKey(primaryBoxKey))
			{
				ValueList box = Page.GetRoot().Get(primaryBoxKey) as ValueList;
				if (box == null)
				{
					box = (Page.GetRoot().Get(primaryBoxKey) as ItemWrapper).GetValue() as ValueList;
				}
				NumericValue left = PdfReader.Resolve(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.Resolve(box[1]) as NumericValue;
				NumericValue right = PdfReader.Resolve(box[2]) as NumericValue;
				NumericValue top = PdfReader.Resolve(box[3]) as NumericValue;
				bool useBox = true;
				if (left.ToSingle().Equals(0f) && bottom.ToSingle().Equals(0f)
					&& !pageSize.GetWidth().Equals(right.ToSingle())
					&& !pageSize.GetHeight().Equals(top.ToSingle()))
				{
					useBox = false;
				}
				if (useBox && !top.ToSingle().Equals(0f))
				{
					rect.SetX(rect.GetX() + left.ToSingle());
					rect.SetY(top.ToSingle() - (rect.GetY() + rect.GetHeight()));
				}
				else
				{
					rect.SetY(pageSize.GetHeight() - (rect.GetY() + rect.GetHeight()));
				}
			}
			else if (Page != null && Page.GetRoot().ContainsKey(secondaryBoxKey))
			{
				ValueList box = PdfReader.Resolve(Page.GetRoot().Get(secondaryBoxKey)) as ValueList;
				NumericValue left = PdfReader.Resolve(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.Resolve(box[1]) as NumericValue;
				NumericValue right = PdfReader.Resolve(box[2]) as NumericValue;
				NumericValue top = PdfReader.Resolve(box[3]) as NumericValue;
				if (!(left.ToSingle() > 0f) && !(bottom.ToSingle() > 0f)
					&& !pageSize.GetWidth().Equals(right.ToSingle())
					&& !pageSize.GetHeight().Equals(top.ToSingle()))
				{
					rect.SetY(pageSize.GetHeight() - (rect.GetY() + rect.GetHeight()));
				}
				else
				{
					rect.SetX(rect.GetX() - left.ToSingle());
					rect.SetY(top.ToSingle() - (rect.GetY() + rect.GetHeight()));
				}
			}
			else
			{
				rect.SetY(pageHeight - (rect.GetY() + rect.GetHeight()));
			}
			// The stored array is x, y, x + width, and pageHeight - (pageHeight - (y + height)),
			// which works out to y + height. For example, a converted y of 642 and a height of 50
			// give 692.
			NodeValue[] rectValues = new NumericValue[]
			{
				new NumericValue(rect.GetX()),
				new NumericValue(rect.GetY()),
				new NumericValue(rect.GetX() + rect.GetWidth()),
				new NumericValue(pageHeight - (pageHeight - (rect.GetY() + rect.GetHeight())))
			};
			PropertyBag target = GetDictionary();
			// When the annotation dictionary lacks the key, the iva overload supplies the
			// dictionary that receives the array.
			if (!target.ContainsKey(StringLookup.sfz(-1029347113)))
			{
				target = this.iva(GetDictionary(), GetReader());
			}
			target.Set(StringLookup.sfz(-1029347113), rectValues);
			OnPropertyChanged(StringLookup.sfz(-1029649661));
			// OnPropertyChanged reports the change first, then iva(true) marks the annotation.
			this.iva(true);
		}
	}

	public override BorderStyle Border
	{
		get
		{
			// The first read builds the border through GetBorderStyle and writes it into the dictionary;
			// later reads reuse the field.
			if (border == null)
			{
				border = GetBorderStyle();
				this.GetDictionary().Set(StringLookup.sfz(-1029598128), border);
			}
			return border;
		}
		set
		{
			base.Border = value;
			this.iva(true);
		}
	}

	public override FloatPoint Location
	{
		// Location and Size read and write through Bounds. Each set does a full getter conversion
		// followed by a setter conversion, keeping the other half of the rectangle.
		get
		{
			return this.Bounds.GetLocation();
		}
		set
		{
			FloatPoint location = value;
			Rect current = this.Bounds;
			this.Bounds = new Rect(location, current.GetSize());
		}
	}

	public override AssetIndex Size
	{
		get
		{
			return this.Bounds.GetSize();
		}
		set
		{
			Rect current = this.Bounds;
			this.Bounds = new Rect(current.GetLocation(), value);
		}
	}

	public override AnnotationFlag AnnotationFlags
	{
		get
		{
			// Each read pushes GetAnnotationFlags's value into the base property before returning it.
			AnnotationFlag flags = GetAnnotationFlags();
			base.AnnotationFlags = flags;
			return flags;
		}
		set
		{
			base.AnnotationFlags = value;
			this.iva(true);
		}
	}
	#endregion

	#region Dictionary readers

	/// <summary>
	/// Takes the annotation dictionary (the subclasses' constructors call it before storing their
	/// reader).
	/// </summary>
	internal void LoadFrom(PropertyBag dictionary)
	{
		SetAnnotationDictionary(dictionary);
	}

	internal void SetDictionary(PropertyBag dictionary)
	{
		SetAnnotationDictionary(dictionary);
	}

	/// <summary>
	/// Reports a changed property.
	/// </summary>
	internal void MarkModified(string propertyName)
	{
		OnPropertyChanged(propertyName);
	}

	/// <summary>
	/// The reader the annotation was loaded through.
	/// </summary>
	internal PdfReader GetReader()
	{
		return reader;
	}

	/// <summary>
	/// The /Rect entry of the dictionary as a rectangle in PDF space: x and y are the lower-left
	/// corner; an empty rectangle when there is none.
	/// </summary>
	internal Rect ReadRect(PropertyBag dictionary, PdfReader pdfReader)
	{
		ValueList box = PdfReader.Resolve(dictionary.Get("Rect")) as ValueList;
		if (box == null || box.Count() < 4)
		{
			return Rect.Empty;
		}
		float x1 = ReadNumber(box[0]);
		float y1 = ReadNumber(box[1]);
		float x2 = ReadNumber(box[2]);
		float y2 = ReadNumber(box[3]);
		return new Rect(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
	}

	/// <summary>
	/// The dictionary that takes the /Rect entry: the annotation dictionary as the reader
	/// resolves it (a reference is followed), or the dictionary itself.
	/// </summary>
	internal PropertyBag iva(PropertyBag dictionary, PdfReader pdfReader)
	{
		PropertyBag resolved = PdfReader.Resolve(dictionary) as PropertyBag;
		return resolved ?? dictionary;
	}

	/// <summary>
	/// Marks the annotation for a refresh of its appearance and its dictionary as changed.
	/// </summary>
	internal void iva(bool refresh)
	{
		isRefreshPending = refresh;
		if (refresh)
		{
			GetDictionary().Update();
		}
	}

	/// <summary>
	/// The colour in /C (set through Color, else read from the dictionary).
	/// </summary>
	internal ColorValue GetColor()
	{
		if (color.GetAlpha() != 0)
		{
			return color;
		}
		return ReadColor("C", color);
	}

	/// <summary>
	/// The interior colour in /IC (set through InnerColor, else read from the dictionary).
	/// </summary>
	internal ColorValue GetInnerColor()
	{
		if (innerColor.GetAlpha() != 0)
		{
			return innerColor;
		}
		return ReadColor("IC", innerColor);
	}

	/// <summary>
	/// The constant opacity in /CA, or the last value set (1 by default).
	/// </summary>
	internal float GetOpacity()
	{
		NumericValue stored = PdfReader.Resolve(GetDictionary().Get("CA")) as NumericValue;
		return stored != null ? stored.ToSingle() : opacity;
	}

	/// <summary>
	/// The text in /Contents, or the rich text in /RC when there is no plain text.
	/// </summary>
	internal string GetContents()
	{
		string contents = ReadText("Contents");
		if (string.IsNullOrEmpty(contents))
		{
			contents = ReadText("RC");
		}
		return contents;
	}

	/// <summary>
	/// The author: the title entry /T.
	/// </summary>
	internal string GetAuthor()
	{
		string stored = ReadText("T");
		return stored.Length != 0 ? stored : (author ?? string.Empty);
	}

	/// <summary>
	/// The subject entry /Subj.
	/// </summary>
	internal string pvc()
	{
		string stored = ReadText("Subj");
		return stored.Length != 0 ? stored : (subject ?? string.Empty);
	}

	/// <summary>
	/// The modification date /M, or the last value set.
	/// </summary>
	internal DateTime GetModifiedDate()
	{
		DateTime stored = ReadDate("M");
		return stored != DateTime.MinValue ? stored : modifiedDate;
	}

	/// <summary>
	/// The border read from /BS (width /W) or /Border ([horizontal vertical width]); a default
	/// border of width 1 when there is neither.
	/// </summary>
	internal BorderStyle GetBorderStyle()
	{
		PropertyBag style = PdfReader.Resolve(GetDictionary().Get("BS")) as PropertyBag;
		if (style != null && style.ContainsKey("W"))
		{
			return new BorderStyle(ReadNumber(style.Get("W")));
		}
		ValueList border = PdfReader.Resolve(GetDictionary().Get("Border")) as ValueList;
		if (border != null && border.Count() >= 3)
		{
			return new BorderStyle(ReadNumber(border[2]), ReadNumber(border[0]), ReadNumber(border[1]));
		}
		return new BorderStyle();
	}

	/// <summary>
	/// The flags in /F.
	/// </summary>
	internal AnnotationFlag GetAnnotationFlags()
	{
		NumericValue stored = PdfReader.Resolve(GetDictionary().Get("F")) as NumericValue;
		return stored != null ? (AnnotationFlag)stored.ToInt32() : base.AnnotationFlags;
	}

	internal static float ReadNumber(NodeValue value)
	{
		NumericValue number = PdfReader.Resolve(value) as NumericValue;
		return number != null ? number.ToSingle() : 0f;
	}

	private string ReadText(string key)
	{
		EncodedText stored = PdfReader.Resolve(GetDictionary().Get(key)) as EncodedText;
		return stored != null ? stored.GetText() : string.Empty;
	}

	/// <summary>
	/// A colour array: one component is gray, three are RGB (0..1), four are CMYK; no array
	/// leaves the fallback.
	/// </summary>
	internal ColorValue ReadColor(string key, ColorValue fallback)
	{
		ValueList components = PdfReader.Resolve(GetDictionary().Get(key)) as ValueList;
		int count = components == null ? 0 : components.Count();
		return count == 1 || count == 3 || count == 4 ? WidgetElement.GetPdfColor(components) : fallback;
	}

	#endregion

	/// <summary>
	/// The border the Border and LineBorder setters store under their key: the BorderFormat put
	/// there, or one read from a loaded border style dictionary (width /W, style /S, dash /D);
	/// the defaults when there is none.
	/// </summary>
	internal BorderFormat GetBorder()
	{
		NodeValue stored = GetDictionary().Get(StringLookup.sfz(-1029601496));
		ItemWrapper wrapper = stored as ItemWrapper;
		if (wrapper != null && wrapper.GetSpec() is BorderFormat)
		{
			return (BorderFormat)wrapper.GetSpec();
		}
		BorderFormat border = new BorderFormat();
		PropertyBag style = PdfReader.Resolve(stored) as PropertyBag;
		if (style == null)
		{
			return border;
		}
		if (style.ContainsKey("W"))
		{
			border.SetWidth(ReadNumber(style.Get("W")));
		}
		NormalizedString name = PdfReader.Resolve(style.Get("S")) as NormalizedString;
		int index = name == null || name.GetName().Length != 1 ? -1 : "SDBIU".IndexOf(name.GetName());
		if (index >= 0)
		{
			border.SetStyle((BorderLineStyle)index);
		}
		ValueList dash = PdfReader.Resolve(style.Get("D")) as ValueList;
		if (dash != null && dash.Count() > 0)
		{
			border.Dash = new float[dash.Count()];
			for (int i = 0; i < dash.Count(); i++)
			{
				border.Dash[i] = ReadNumber(dash[i]);
			}
		}
		return border;
	}

	internal BorderFormat ReadBorder()
	{
		return GetBorder();
	}

	/// <summary>
	/// Takes the annotation dictionary, as LoadFrom does.
	/// </summary>
	internal void NotifyChange(PropertyBag dictionary)
	{
		LoadFrom(dictionary);
	}
}
