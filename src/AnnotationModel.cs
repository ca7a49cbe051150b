/*
 * Models an annotation backed by a PropertyBag. Each setter writes its value into the bag reached
 * through aoak(), sometimes calls akow, and then passes the property name to ymq.
 * ExtendedAppearance, Actions and Appearance are created lazily on first get.
 */
using System;
using System.IO;

internal sealed partial class AnnotationModel : MarkupAnnotation
{
	private BorderFormat border = new BorderFormat();

	private PdfReader reader;

	private AnnotationFlag flags;

	private ColorScheme colors = new ColorScheme();

	private AppearanceState extendedAppearance;

	private DefaultAppearance borderStyle;

	private StyleBundle actions;

	private AppearanceSettings appearance;

	private TextAlignment textAlignment;

	private string caption;

	private HighlightMode highlightMode = HighlightMode.Invert;

	internal FontBase Action;

	private Document document;

	private TextDecoder decoder;

	private bool isLoaded;

	private MemoryStream contentBuffer;

	public AppearanceState ExtendedAppearance
	{
		get
		{
			if (extendedAppearance == null)
			{
				extendedAppearance = new AppearanceState();
			}
			return extendedAppearance;
		}
		set
		{
			// A non-null value goes under AppearanceX and Appearance is written as null. Null
			// restores Appearance from colors, keeps AppearanceX from appearance only when its
			// pck() is non-null, and writes AppearanceStates as null.
			extendedAppearance = value;
			if (extendedAppearance != null)
			{
				aoak().lwx("AppearanceX", extendedAppearance);
				aoak().lwy("Appearance", (NodeValue)null);
			}
			else
			{
				if (appearance != null && appearance.pck() != null)
				{
					aoak().lwx("AppearanceX", appearance);
				}
				else
				{
					aoak().lwy("AppearanceX", (NodeValue)null);
				}
				aoak().lwx("Appearance", colors);
				aoak().lwy("AppearanceStates", (NodeValue)null);
			}
			ymq("ExtendedAppearance");
		}
	}

	public HighlightMode HighlightMode
	{
		get
		{
			return highlightMode;
		}
		set
		{
			highlightMode = value;
			// Stored under H as pdh's conversion of the mode.
			aoak().lwy("H", pdh(highlightMode));
			aoak().akow();
			ymq("HighlightMode");
		}
	}

	public TextAlignment TextAlignment
	{
		get
		{
			// A present, numeric Q entry overrides the cached field; a missing or non-numeric
			// entry returns the last cached or set value.
			if (aoak().akol("Q"))
			{
				NumericValue number = PdfReader.ucc(aoak().lwx("Q")) as NumericValue;
				if (number != null)
				{
					textAlignment = (TextAlignment)Enum.ToObject(typeof(TextAlignment), number.amib());
				}
			}
			return textAlignment;
		}
		set
		{
			// The bag is touched only when the value changes, but ymq runs on every set.
			if (TextAlignment != value)
			{
				textAlignment = value;
				aoak().lwy("Q", new NumericValue((int)textAlignment));
				aoak().akow();
			}
			ymq("TextAlignment");
		}
	}

	public StyleBundle Actions
	{
		get
		{
			if (actions == null)
			{
				actions = new StyleBundle();
				// The AA key goes through lwy before the new bundle is written under it with lwx,
				// and akow follows.
				aoak().lwy("AA");
				aoak().lwx("AA", actions);
				aoak().akow();
			}
			return actions;
		}
	}

	public AppearanceSettings Appearance
	{
		get
		{
			if (appearance == null)
			{
				appearance = new AppearanceSettings(this);
			}
			return appearance;
		}
		set
		{
			if (appearance != value)
			{
				appearance = value;
			}
			ymq("Appearance");
		}
	}

	internal AnnotationModel(PropertyBag dictionary, PdfReader pdfReader, Rect bounds)
		: base(dictionary, pdfReader)
	{
		ymq(dictionary);
		reader = pdfReader;
	}

	/// <summary>
	/// The PDF name of the highlighting mode (/H): N, I, O or P.
	/// </summary>
	private static string pdh(HighlightMode mode)
	{
		return "NIOP".Substring((int)mode, 1);
	}
}
