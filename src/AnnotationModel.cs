/*
 * Models an annotation backed by a PropertyBag. Each setter writes its value into the bag reached
 * through GetDictionary(), sometimes calls Update, and then passes the property name to OnPropertyChanged.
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
			// GetRollover() is non-null, and writes AppearanceStates as null.
			extendedAppearance = value;
			if (extendedAppearance != null)
			{
				GetDictionary().Set("AppearanceX", extendedAppearance);
				GetDictionary().Set("Appearance", (NodeValue)null);
			}
			else
			{
				if (appearance != null && appearance.GetRollover() != null)
				{
					GetDictionary().Set("AppearanceX", appearance);
				}
				else
				{
					GetDictionary().Set("AppearanceX", (NodeValue)null);
				}
				GetDictionary().Set("Appearance", colors);
				GetDictionary().Set("AppearanceStates", (NodeValue)null);
			}
			OnPropertyChanged("ExtendedAppearance");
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
			// Stored under H as GetHighlightModeName's conversion of the mode.
			GetDictionary().SetName("H", GetHighlightModeName(highlightMode));
			GetDictionary().Update();
			OnPropertyChanged("HighlightMode");
		}
	}

	public TextAlignment TextAlignment
	{
		get
		{
			// A present, numeric Q entry overrides the cached field; a missing or non-numeric
			// entry returns the last cached or set value.
			if (GetDictionary().ContainsKey("Q"))
			{
				NumericValue number = PdfReader.Resolve(GetDictionary().Get("Q")) as NumericValue;
				if (number != null)
				{
					textAlignment = (TextAlignment)Enum.ToObject(typeof(TextAlignment), number.ToInt32());
				}
			}
			return textAlignment;
		}
		set
		{
			// The bag is touched only when the value changes, but OnPropertyChanged runs on every set.
			if (TextAlignment != value)
			{
				textAlignment = value;
				GetDictionary().Set("Q", new NumericValue((int)textAlignment));
				GetDictionary().Update();
			}
			OnPropertyChanged("TextAlignment");
		}
	}

	public StyleBundle Actions
	{
		get
		{
			if (actions == null)
			{
				actions = new StyleBundle();
				// The AA key goes through Remove before the new bundle is written under it with Set,
				// and Update follows.
				GetDictionary().Remove("AA");
				GetDictionary().Set("AA", actions);
				GetDictionary().Update();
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
			OnPropertyChanged("Appearance");
		}
	}

	internal AnnotationModel(PropertyBag dictionary, PdfReader pdfReader, Rect bounds)
		: base(dictionary, pdfReader)
	{
		LoadFrom(dictionary);
		reader = pdfReader;
	}

	/// <summary>
	/// The PDF name of the highlighting mode (/H): N, I, O or P.
	/// </summary>
	private static string GetHighlightModeName(HighlightMode mode)
	{
		return "NIOP".Substring((int)mode, 1);
	}
}
