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
			return aluc();
		}
		// Writes through the base property first and then caches the value here; the getter reads
		// through aluc instead.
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
			return alud();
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
			this.aoak().lwx(StringLookup.sfz(-1029361961), opacity);
			base.ymq(StringLookup.sfz(-1029595161));
			opacityChanged = true;
		}
	}

	public override ColorValue InnerColor
	{
		get
		{
			return alul();
		}
		set
		{
			innerColor = value;
			// A nonzero aijh() stores the aijd value under the key. A zero removes any existing
			// entry instead. ymq runs in both cases.
			if (innerColor.aijh() != 0)
			{
				this.aoak().lwy(StringLookup.sfz(-1029613248), innerColor.aijd());
			}
			else if (this.aoak().akol(StringLookup.sfz(-1029613248)))
			{
				this.aoak().lwy(StringLookup.sfz(-1029613248));
			}
			base.ymq(StringLookup.sfz(-1029595371));
		}
	}

	public override string Text
	{
		get
		{
			// A null or empty cached text falls back to altz, so setting an empty string reads
			// back whatever altz returns.
			if (string.IsNullOrEmpty(text))
			{
				return this.altz();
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
			// Every read refreshes the cached author from pvb, so the field only mirrors the last
			// read or write.
			this.author = this.pvb();
			return this.author;
		}
		set
		{
			// Writes through akox under one key and reports through ymq under another; Subject
			// follows the same pattern.
			this.author = value;
			this.aoak().akox(StringLookup.sfz(-1029423772), this.author);
			base.ymq(StringLookup.sfz(-1029363478));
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
			this.aoak().akox(StringLookup.sfz(-1029302771), this.subject);
			base.ymq(StringLookup.sfz(-1029363687));
		}
	}

	public override DateTime ModifiedDate
	{
		get
		{
			return alua();
		}
		set
		{
			modifiedDate = value;
			this.aoak().lwx(StringLookup.sfz(-1029436914), modifiedDate);
			base.ymq(StringLookup.sfz(-1029595345));
		}
	}

	public string Name
	{
		get
		{
			// Loads from the dictionary only while the cached name is empty, so after the first
			// load later dictionary changes are not seen.
			if (this.name == string.Empty && this.aoak().akol(StringLookup.sfz(-1029595443)))
			{
				EncodedText storedName = this.aoak().lwx(StringLookup.sfz(-1029595443)) as EncodedText;
				this.name = storedName.koq();
			}
			return this.name;
		}
		set
		{
			// A null or empty name throws. An equal name skips the dictionary write, but ymq runs
			// either way.
			if ((value == null) || (value == string.Empty))
			{
				throw new NullReferenceException(StringLookup.sfz(-1029595486));
			}
			if (this.name != value)
			{
				this.name = value;
				this.aoak()[StringLookup.sfz(-1029595443)] = new EncodedText(this.name);
			}
			base.ymq(StringLookup.sfz(-1029351698));
		}
	}

	public override Rect Bounds
	{
		get
		{
			// Starts from pva's rectangle and flips its y. Example with no box: kel 792, y 100,
			// height 50 gives 792 - 150 = 642.
			Rect rect = pva(aoak(), ajml());
			string primaryBoxKey = StringLookup.sfz(-1029332491);
			string secondaryBoxKey = StringLookup.sfz(-1029332593);
			if (Page != null && Page.aiql().akol(primaryBoxKey))
			{
				ValueList box = Page.aiql().lwx(primaryBoxKey) as ValueList;
				if (box == null)
				{
					// The box may be stored directly as an array or behind an ItemWrapper; this
					// lookup unwraps the wrapper.
					box = (Page.aiql().lwx(primaryBoxKey) as ItemWrapper).zxa() as ValueList;
				}
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				AssetIndex pageSize = Page.__nc68e4691e7111ba64cb6abd2();
				bool useBox = true;
				// The box is ignored when it starts at 0,0 and neither its right edge equals akbq
				// nor its top equals kel. For example, box [0,0,600,800] against 612 and 792 falls
				// back to kel.
				if (left.amic().Equals(0f) && bottom.amic().Equals(0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					useBox = false;
				}
				// With the box in use and x not already at the box left, x is shifted by -left and
				// y is flipped against the box top. Example: box [36,36,648,828], x 100, y 100,
				// height 50 gives x 64 and y 828 - 150 = 678.
				if (useBox && !rect.vzd().Equals(left.amic()))
				{
					rect.vzd(rect.vzd() - left.amic());
					rect.vze(top.amic() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
				return rect;
			}
			// Checked only when the first box key is absent. A box with nonpositive left and
			// bottom whose right and top both differ from the page size falls back to kel.
			if (Page != null && Page.aiql().akol(secondaryBoxKey))
			{
				ValueList box = PdfReader.ucc(Page.aiql().lwx(secondaryBoxKey)) as ValueList;
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				AssetIndex pageSize = Page.__nc68e4691e7111ba64cb6abd2();
				if (!(left.amic() > 0f) && !(bottom.amic() > 0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vzd(rect.vzd() - left.amic());
					// A positive bottom paired with a zero top cannot serve as a flip origin, so
					// kel is used instead.
					if (bottom.amic() > 0f && top.amic() == 0f)
					{
						rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
					}
					else
					{
						rect.vze(top.amic() - (rect.vze() + rect.vzg()));
					}
				}
			}
			else if (Page != null)
			{
				AssetIndex pageSize = Page.__nc68e4691e7111ba64cb6abd2();
				rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
			}
			else
			{
				// Without a page there is no height to flip against, so y only moves by the
				// rectangle's height.
				rect.vze(rect.vze() + rect.vzg());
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
			AssetIndex pageSize = Page.__nc68e4691e7111ba64cb6abd2();
			float pageHeight = pageSize.kel();
			string primaryBoxKey = StringLookup.sfz(-1029332491);
			string secondaryBoxKey = StringLookup.sfz(-1029332593);
			if (Page != null && Page.aiql().akol(primaryBoxKey))
			{
				ValueList box = Page.aiql().lwx(primaryBoxKey) as ValueList;
				if (box == null)
				{
					box = (Page.aiql().lwx(primaryBoxKey) as ItemWrapper).zxa() as ValueList;
				}
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				bool useBox = true;
				if (left.amic().Equals(0f) && bottom.amic().Equals(0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					useBox = false;
				}
				if (useBox && !top.amic().Equals(0f))
				{
					rect.vzd(rect.vzd() + left.amic());
					rect.vze(top.amic() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
			}
			else if (Page != null && Page.aiql().akol(secondaryBoxKey))
			{
				ValueList box = PdfReader.ucc(Page.aiql().lwx(secondaryBoxKey)) as ValueList;
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				if (!(left.amic() > 0f) && !(bottom.amic() > 0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vzd(rect.vzd() - left.amic());
					rect.vze(top.amic() - (rect.vze() + rect.vzg()));
				}
			}
			else
			{
				rect.vze(pageHeight - (rect.vze() + rect.vzg()));
			}
			// The stored array is x, y, x + width, and pageHeight - (pageHeight - (y + height)),
			// which works out to y + height. For example, a converted y of 642 and a height of 50
			// give 692.
			NodeValue[] rectValues = new NumericValue[]
			{
				new NumericValue(rect.vzd()),
				new NumericValue(rect.vze()),
				new NumericValue(rect.vzd() + rect.vzf()),
				new NumericValue(pageHeight - (pageHeight - (rect.vze() + rect.vzg())))
			};
			PropertyBag target = aoak();
			// When the annotation dictionary lacks the key, the iva overload supplies the
			// dictionary that receives the array.
			if (!target.akol(StringLookup.sfz(-1029347113)))
			{
				target = this.iva(aoak(), ajml());
			}
			target.lwx(StringLookup.sfz(-1029347113), rectValues);
			ymq(StringLookup.sfz(-1029649661));
			// ymq reports the change first, then iva(true) marks the annotation.
			this.iva(true);
		}
	}

	public override BorderStyle Border
	{
		get
		{
			// The first read builds the border through alub and writes it into the dictionary;
			// later reads reuse the field.
			if (border == null)
			{
				border = alub();
				this.aoak().lwx(StringLookup.sfz(-1029598128), border);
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
			return this.Bounds.ankr();
		}
		set
		{
			FloatPoint location = value;
			Rect current = this.Bounds;
			this.Bounds = new Rect(location, current.anks());
		}
	}

	public override AssetIndex Size
	{
		get
		{
			return this.Bounds.anks();
		}
		set
		{
			Rect current = this.Bounds;
			this.Bounds = new Rect(current.ankr(), value);
		}
	}

	public override AnnotationFlag AnnotationFlags
	{
		get
		{
			// Each read pushes alue's value into the base property before returning it.
			AnnotationFlag flags = alue();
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
		aoak(dictionary);
	}

	internal void SetDictionary(PropertyBag dictionary)
	{
		aoak(dictionary);
	}

	/// <summary>
	/// Reports a changed property.
	/// </summary>
	internal void MarkModified(string propertyName)
	{
		ymq(propertyName);
	}

	/// <summary>
	/// The reader the annotation was loaded through.
	/// </summary>
	internal PdfReader ajml()
	{
		return reader;
	}

	/// <summary>
	/// The /Rect entry of the dictionary as a rectangle in PDF space: x and y are the lower-left
	/// corner; an empty rectangle when there is none.
	/// </summary>
	internal Rect pva(PropertyBag dictionary, PdfReader pdfReader)
	{
		ValueList box = PdfReader.ucc(dictionary.lwx("Rect")) as ValueList;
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
		PropertyBag resolved = PdfReader.ucc(dictionary) as PropertyBag;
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
			aoak().akow();
		}
	}

	/// <summary>
	/// The colour in /C (set through Color, else read from the dictionary).
	/// </summary>
	internal ColorValue aluc()
	{
		if (color.aijh() != 0)
		{
			return color;
		}
		return ReadColor("C", color);
	}

	/// <summary>
	/// The interior colour in /IC (set through InnerColor, else read from the dictionary).
	/// </summary>
	internal ColorValue alul()
	{
		if (innerColor.aijh() != 0)
		{
			return innerColor;
		}
		return ReadColor("IC", innerColor);
	}

	/// <summary>
	/// The constant opacity in /CA, or the last value set (1 by default).
	/// </summary>
	internal float alud()
	{
		NumericValue stored = PdfReader.ucc(aoak().lwx("CA")) as NumericValue;
		return stored != null ? stored.amic() : opacity;
	}

	/// <summary>
	/// The text in /Contents, or the rich text in /RC when there is no plain text.
	/// </summary>
	internal string altz()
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
	internal string pvb()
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
	internal DateTime alua()
	{
		DateTime stored = ReadDate("M");
		return stored != DateTime.MinValue ? stored : modifiedDate;
	}

	/// <summary>
	/// The border read from /BS (width /W) or /Border ([horizontal vertical width]); a default
	/// border of width 1 when there is neither.
	/// </summary>
	internal BorderStyle alub()
	{
		PropertyBag style = PdfReader.ucc(aoak().lwx("BS")) as PropertyBag;
		if (style != null && style.akol("W"))
		{
			return new BorderStyle(ReadNumber(style.lwx("W")));
		}
		ValueList border = PdfReader.ucc(aoak().lwx("Border")) as ValueList;
		if (border != null && border.Count() >= 3)
		{
			return new BorderStyle(ReadNumber(border[2]), ReadNumber(border[0]), ReadNumber(border[1]));
		}
		return new BorderStyle();
	}

	/// <summary>
	/// The flags in /F.
	/// </summary>
	internal AnnotationFlag alue()
	{
		NumericValue stored = PdfReader.ucc(aoak().lwx("F")) as NumericValue;
		return stored != null ? (AnnotationFlag)stored.amib() : base.AnnotationFlags;
	}

	internal static float ReadNumber(NodeValue value)
	{
		NumericValue number = PdfReader.ucc(value) as NumericValue;
		return number != null ? number.amic() : 0f;
	}

	private string ReadText(string key)
	{
		EncodedText stored = PdfReader.ucc(aoak().lwx(key)) as EncodedText;
		return stored != null ? stored.koq() : string.Empty;
	}

	/// <summary>
	/// A colour array: one component is gray, three are RGB (0..1), four are CMYK; no array
	/// leaves the fallback.
	/// </summary>
	internal ColorValue ReadColor(string key, ColorValue fallback)
	{
		ValueList components = PdfReader.ucc(aoak().lwx(key)) as ValueList;
		int count = components == null ? 0 : components.Count();
		return count == 1 || count == 3 || count == 4 ? WidgetElement.GetPdfColor(components) : fallback;
	}

	#endregion

	/// <summary>
	/// Takes the annotation dictionary, as LoadFrom does (the subclasses' constructors call it).
	/// </summary>
	internal void ymq(PropertyBag dictionary)
	{
		LoadFrom(dictionary);
	}

	/// <summary>
	/// The border the Border and LineBorder setters store under their key: the BorderFormat put
	/// there, or one read from a loaded border style dictionary (width /W, style /S, dash /D);
	/// the defaults when there is none.
	/// </summary>
	internal BorderFormat GetBorder()
	{
		NodeValue stored = aoak().lwx(StringLookup.sfz(-1029601496));
		ItemWrapper wrapper = stored as ItemWrapper;
		if (wrapper != null && wrapper.GetSpec() is BorderFormat)
		{
			return (BorderFormat)wrapper.GetSpec();
		}
		BorderFormat border = new BorderFormat();
		PropertyBag style = PdfReader.ucc(stored) as PropertyBag;
		if (style == null)
		{
			return border;
		}
		if (style.akol("W"))
		{
			border.SetWidth(ReadNumber(style.lwx("W")));
		}
		NormalizedString name = PdfReader.ucc(style.lwx("S")) as NormalizedString;
		int index = name == null || name.nxf().Length != 1 ? -1 : "SDBIU".IndexOf(name.nxf());
		if (index >= 0)
		{
			border.ydm((BorderLineStyle)index);
		}
		ValueList dash = PdfReader.ucc(style.lwx("D")) as ValueList;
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

	internal BorderFormat mlw()
	{
		return GetBorder();
	}

	internal BorderFormat yph()
	{
		return GetBorder();
	}

	internal BorderFormat apgx()
	{
		return GetBorder();
	}

	internal BorderFormat ReadBorder()
	{
		return GetBorder();
	}

	internal BorderFormat aksy()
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
