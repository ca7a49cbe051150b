/*
 * A text markup annotation over a PropertyBag. Type and color setters write through GetDictionary(), bounds
 * go through WriteQuadPoints, and each setter raises OnPropertyChanged with its property name.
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

	public MarkupType TextMarkupAnnotationType
	{
		get
		{
			return GetMarkupType();
		}
		set
		{
			markupType = value;
			// Stored as the enum member's name string.
			GetDictionary().SetName("TextMarkupAnnotationType", markupType.ToString());
			OnPropertyChanged("TextMarkupAnnotationType");
		}
	}

	public ColorValue TextMarkupColor
	{
		get
		{
			return GetMarkupColor();
		}
		set
		{
			// Channels are scaled from 0–255 to 0–1, so 255 becomes 1.0 and 128 about 0.502. They
			// are written under "C" in the order GetRed, GetGreen, GetBlue.
			ValueList valueList = new ValueList();
			markupColor = value;
			valueList.Insert(0, new NumericValue(markupColor.GetRed() / 255f));
			valueList.Insert(1, new NumericValue(markupColor.GetGreen() / 255f));
			valueList.Insert(2, new NumericValue(markupColor.GetBlue() / 255f));
			GetDictionary().Set("C", valueList);
			OnPropertyChanged("TextMarkupColor");
		}
	}

	public List<Rect> BoundsCollection
	{
		get
		{
			// Each read refreshes the field from ReadAreas(), replacing any list assigned earlier.
			bounds = ReadAreas();
			return bounds;
		}
		set
		{
			bounds = value;
			// Page must be a DocumentRenderer, or the cast throws.
			WriteQuadPoints(Page.GetSize());
			OnPropertyChanged("BoundsCollection");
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
	private MarkupType GetMarkupType()
	{
		NodeValue value = PdfReader.Resolve(GetDictionary().Get("TextMarkupAnnotationType"));
		string name = value is NormalizedString ? ((NormalizedString)value).GetName() : value is EncodedText ? ((EncodedText)value).Decode() : null;
		MarkupType type;
		return name != null && System.Enum.TryParse(name, out type) ? type : markupType;
	}

	/// <summary>
	/// The markup colour in /C (the last one set when the dictionary holds none).
	/// </summary>
	private ColorValue GetMarkupColor()
	{
		return ReadColor("C", markupColor);
	}

	/// <summary>
	/// The marked areas from /QuadPoints (four corners each), as rectangles measured from the top
	/// of the page when the annotation is on one.
	/// </summary>
	private List<Rect> ReadAreas()
	{
		ValueList points = PdfReader.Resolve(GetDictionary().Get("QuadPoints")) as ValueList;
		if (points == null)
		{
			return bounds;
		}
		float height = Page is DocumentRenderer ? Page.GetSize().GetHeight() : 0f;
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
	private void WriteQuadPoints(AssetIndex pageSize)
	{
		ValueList points = new ValueList();
		foreach (Rect area in bounds)
		{
			float top = pageSize.GetHeight() - area.GetY();
			float bottom = top - area.GetHeight();
			float[] corners = { area.GetX(), top, area.GetX() + area.GetWidth(), top, area.GetX(), bottom, area.GetX() + area.GetWidth(), bottom };
			foreach (float value in corners)
			{
				points.Add(new NumericValue(value));
			}
		}
		GetDictionary().Set("QuadPoints", points);
	}
}
