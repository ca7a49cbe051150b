/*
 * A text markup annotation over a PropertyBag. Type and color setters write through aoak(), bounds
 * go through urk, and each setter raises ymq with its property name.
 */
using System.Collections.Generic;

internal sealed partial class MarkupAnnotation2 : MarkupAnnotation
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
			valueList.wre(0, (NodeValue)new NumericValue((float)(int)markupColor.aijg() / 255f));
			valueList.wre(1, (NodeValue)new NumericValue((float)(int)markupColor.aijf() / 255f));
			valueList.wre(2, (NodeValue)new NumericValue((float)(int)markupColor.aija() / 255f));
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
			urk(((DocumentRenderer)Page).__nc68e4691e7111ba64cb6abd2());
			ymq("BoundsCollection");
		}
	}

	internal MarkupAnnotation2(PropertyBag c, PdfReader x, Rect y)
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
}
