/*
 * Annotation holding text, colours, font, border and bounds. Most setters store the value, mirror
 * it into the dictionary from GetDictionary(), then call OnPropertyChanged with a key for that property. Appearance views
 * are built lazily and cached in inherited fields. The bounds list keeps only positive, finite
 * rectangles.
 */
using System.Collections.Generic;

internal sealed class RedactionAnnotation : Annotation
{
	ColorValue borderColor = default(ColorValue);

	ColorValue fillColor = ((ColorValue)NodeKey.Transparent());
	ColorValue textColor = default(ColorValue);
	FontBase font = null;
	TextAlignment alignment;
	string overlayText = null;
	bool repeatText;
	bool flatten;
	BorderFormat border = new BorderFormat();
	float lineWidth;
	List<Rect> bounds;

	ValueList values;
	bool stateFlag;

	public RedactionAnnotation() : base()
	{
	}

	public ColorValue TextColor
	{
		get { RedactionAnnotation self = this; return self.textColor; }
		set
		{
			textColor = value;
			GetDictionary().Set(StringLookup.sfz(-1029431809), textColor.ToPdfArray());
			OnPropertyChanged(StringLookup.sfz(-1029600383));
		}
	}

	public TextAlignment TextAlignment
	{
		get { RedactionAnnotation self = this; return self.alignment; }
		set
		{
			// The dictionary is written only when the alignment actually changes, but OnPropertyChanged runs on
			// every assignment; the enum is stored as its integer value.
			if (alignment != value)
			{
				alignment = value;
				GetDictionary().Set(StringLookup.sfz(-1029426333), new NumericValue((int)alignment));
			}
			OnPropertyChanged(StringLookup.sfz(-1029602444));
		}
	}

	public string OverlayText
	{
		get { RedactionAnnotation self = this; return self.overlayText; }
		set
		{
			overlayText = value;
			GetDictionary().SetString(StringLookup.sfz(-1029580878), overlayText);
			OnPropertyChanged(StringLookup.sfz(-1029580878));
		}
	}

	public FontBase Font
	{
		get { RedactionAnnotation self = this; return self.font; }
		set
		{
			// The font is kept only in the field; no dictionary entry is written.
			font = value;
			OnPropertyChanged(StringLookup.sfz(-1029361692));
		}
	}

	public ColorValue BorderColor
	{
		get { RedactionAnnotation self = this; return self.borderColor; }
		set
		{
			borderColor = value;
			GetDictionary().Set(StringLookup.sfz(-1029324986), borderColor.ToPdfArray());
			OnPropertyChanged(StringLookup.sfz(-1029602494));
		}
	}
	public ColorValue AppearanceFillColor
	{
		get { RedactionAnnotation self = this; return self.fillColor; }
		set
		{
			fillColor = value;
			// When GetAlpha() returns zero, no entry is written and OnPropertyChanged is skipped; in that case the
			// one-argument Remove runs only if ContainsKey reports the key.
			if (fillColor.GetAlpha() != 0)
			{
				GetDictionary().Set(StringLookup.sfz(-1029580892), fillColor.ToPdfArray());
				OnPropertyChanged(StringLookup.sfz(-1029580882));
			}
			else
			{
				if (GetDictionary().ContainsKey(StringLookup.sfz(-1029580892)))
				{
					GetDictionary().Remove(StringLookup.sfz(-1029580892));
				}
			}
		}
	}

	public BorderFormat Border
	{
		get { RedactionAnnotation self = this; return self.border; }
		set
		{
			border = value;
			OnPropertyChanged(StringLookup.sfz(-1029598128));
		}
	}

	public bool RepeatText
	{
		get { RedactionAnnotation self = this; return self.repeatText; }
		set
		{
			repeatText = value;
			GetDictionary().SetFlag(StringLookup.sfz(-1029580856), repeatText);
			OnPropertyChanged(StringLookup.sfz(-1029580809));
		}
	}

	public bool Flatten
	{
		get { RedactionAnnotation self = this; return self.flatten; }
		set
		{
			flatten = value;
			OnPropertyChanged(StringLookup.sfz(-1029595274));
		}
	}

	public PageView ReviewHistory
	{
		get
		{
			// Built once with flag true and cached in normalAppearance, so later reads return the
			// same PageView.
			if (normalAppearance != null)
			{
				return normalAppearance;
			}
			RedactionAnnotation self = this;
			PageView view = new PageView(this, true);
			self.normalAppearance = view;
			return view;
		}
	}

	public PageView Comments
	{
		get
		{
			// Caches the same way as ReviewHistory, but with flag false and the downAppearance
			// field.
			if (downAppearance != null)
			{
				return downAppearance;
			}
			RedactionAnnotation self = this;
			PageView view = new PageView(this, false);
			self.downAppearance = view;
			return view;
		}
	}

	public List<Rect> BoundsCollection
	{
		get
		{
			// Never returns null: a null or never-set list is replaced by a new empty list when
			// read.
			if (bounds == null)
			{
				bounds = new List<Rect>();
			}
			return bounds;
		}
		set
		{
			Rect rect;
			// A non-empty list is copied into a new one, so later changes to the caller's list are
			// not seen; a null or empty list is stored as given.
			if (value != null && value.Count > 0)
			{
				bounds = new List<Rect>();
				foreach (Rect item in value)
				{
					rect = item;
					if (rect.IsEmpty())
					{
						continue;
					}
					// A rect is kept only when IsEmpty() is false, GetWidth() and GetHeight() are above zero,
					// and all four values are neither NaN nor infinite. For example, of three
					// rects where one has GetWidth() of 0, two are stored.
					if (rect.GetWidth() > 0f && rect.GetHeight() > 0f && !float.IsNaN(rect.GetX()) && !float.IsNaN(rect.GetY()) && !
					float.IsNaN(rect.GetWidth()) && !float.IsNaN(rect.GetHeight()) && !float.IsInfinity(rect.GetX()) && !
					float.IsInfinity(rect.GetY()) && !float.IsInfinity(rect.GetWidth()) && !float.IsInfinity(rect.GetHeight()))
					{
						bounds.Add(rect);
					}
				}
			}
			else
			{
				bounds = value;
			}
			OnPropertyChanged(StringLookup.sfz(-1029580826));
		}
	}
}
