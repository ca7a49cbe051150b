/*
 * A text markup annotation over a PropertyBag. Type and color setters write through aoak(), bounds
 * go through urk, and each setter raises ymq with its property name.
 */
using System.Collections.Generic;

internal sealed partial class TextMarkupAnnotation : MarkupAnnotation
{
	private PdfReader reader;

	private ColorValue markupColor;

	private PropertyBag dictionary;

	private MarkupType markupType;

	private List<Rect> bounds = new List<Rect>();

	private BoundsHelper boundsHelper;

	private PropertyBag appearance = new PropertyBag();

	public ReviewCollection ReviewHistory
	{
		get
		{
			// Built on first access and then cached; the true flag sets it apart from Comments,
			// which passes false.
			if (reviewHistoryCache == null)
			{
				reviewHistoryCache = new ReviewCollection(Page, aoak(), true);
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
				commentsCache = new ReviewCollection(Page, aoak(), false);
			}
			return commentsCache;
		}
	}

	public MarkupType TextMarkupAnnotationType
	{
		get
		{
			return anek();
		}
		set
		{
			markupType = value;
			// Stored as the enum member's name string.
			aoak().lwy("TextMarkupAnnotationType", markupType.ToString());
			ymq("TextMarkupAnnotationType");
		}
	}

	public ColorValue TextMarkupColor
	{
		get
		{
			return anel();
		}
		set
		{
			// Channels are scaled from 0–255 to 0–1, so 255 becomes 1.0 and 128 about 0.502. They
			// are written under "C" in the order aijg, aijf, aija.
			ValueList valueList = new ValueList();
			markupColor = value;
			valueList.wre(0, new NumericValue(markupColor.aijg() / 255f));
			valueList.wre(1, new NumericValue(markupColor.aijf() / 255f));
			valueList.wre(2, new NumericValue(markupColor.aija() / 255f));
			aoak().lwy("C", valueList);
			ymq("TextMarkupColor");
		}
	}

	public List<Rect> BoundsCollection
	{
		get
		{
			// Each read refreshes the field from anej(), replacing any list assigned earlier.
			bounds = anej();
			return bounds;
		}
		set
		{
			bounds = value;
			// Page must be a DocumentRenderer, or the cast throws.
			urk(Page.__nc68e4691e7111ba64cb6abd2());
			ymq("BoundsCollection");
		}
	}

	internal TextMarkupAnnotation(PropertyBag c, PdfReader x, Rect y)
		: base(c, x)
	{
		dictionary = c;
		reader = x;
	}

	/// <summary>
	/// The markup type, read back by name from the entry the TextMarkupAnnotationType setter
	/// writes; the last type set when the entry is absent or names no MarkupType.
	/// </summary>
	private MarkupType anek()
	{
		NodeValue value = PdfReader.ucc(aoak().lwx("TextMarkupAnnotationType"));
		string name = value is NormalizedString ? ((NormalizedString)value).nxf() : value is EncodedText ? ((EncodedText)value).Decode() : null;
		MarkupType type;
		return name != null && System.Enum.TryParse(name, out type) ? type : markupType;
	}

	/// <summary>
	/// The markup colour in /C (the last one set when the dictionary holds none).
	/// </summary>
	private ColorValue anel()
	{
		return ReadColor("C", markupColor);
	}

	/// <summary>
	/// The marked areas from /QuadPoints (four corners each), as rectangles measured from the top
	/// of the page when the annotation is on one.
	/// </summary>
	private List<Rect> anej()
	{
		ValueList points = PdfReader.Resolve(aoak().lwx("QuadPoints")) as ValueList;
		if (points == null)
		{
			return bounds;
		}
		float height = Page is DocumentRenderer ? Page.__nc68e4691e7111ba64cb6abd2().kel() : 0f;
		List<Rect> areas = new List<Rect>();
		for (int i = 0; i + 7 < points.Count(); i += 8)
		{
			float left = float.MaxValue, right = float.MinValue, bottom = float.MaxValue, top = float.MinValue;
			for (int corner = 0; corner < 4; corner++)
			{
				float x = ReadNumber(points[i + corner * 2]);
				float y = ReadNumber(points[i + corner * 2 + 1]);
				left = System.Math.Min(left, x);
				right = System.Math.Max(right, x);
				bottom = System.Math.Min(bottom, y);
				top = System.Math.Max(top, y);
			}
			areas.Add(new Rect(left, height > 0f ? height - top : bottom, right - left, top - bottom));
		}
		return areas;
	}

	/// <summary>
	/// Writes the areas as /QuadPoints (upper left, upper right, lower left, lower right), their
	/// top measured from the top of a page of the given size.
	/// </summary>
	private void urk(AssetIndex pageSize)
	{
		ValueList points = new ValueList();
		foreach (Rect area in bounds)
		{
			float top = pageSize.kel() - area.vze();
			float bottom = top - area.vzg();
			float[] corners = { area.vzd(), top, area.vzd() + area.vzf(), top, area.vzd(), bottom, area.vzd() + area.vzf(), bottom };
			foreach (float value in corners)
			{
				points.Add(new NumericValue(value));
			}
		}
		aoak().lwy("QuadPoints", points);
	}
}
