/*
 * Holds the shared state of every annotation and mirrors most property writes into a property bag.
 * Setters compare the new value with the cached field, update the field, and write or remove the
 * matching entry through dictionary or GetDictionary(). They then call OnPropertyChanged with a key on every assignment,
 * whether or not the value changed. Getters for opacity, text, author and subject first look for a
 * stored entry, and when one of the expected type is there they refresh the cached field from it
 * before returning. Each constructor calls InitializeFields before anything else, and the
 * PropertyChanged event keeps its handler in a field that is updated without locks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

/// <summary>
/// Base class for all annotation types.
/// </summary>
internal abstract partial class Annotation : ColumnSpecBase, INotifyPropertyChanged
{
	private string identifier;

	/// <summary>
	/// Color of the annotation.
	/// </summary>
	private ColorValue color = ColorValue.CreateEmpty();

	/// <summary>
	/// Border of the annotation.
	/// </summary>
	private BorderStyle border;

	/// <summary>
	/// Position of the annotation.
	/// </summary>
	private Rect bounds = Rect.Empty;

	/// <summary>
	/// Page to which this annotation belongs.
	/// </summary>
	private ViewHost page;

	internal PageSession source;

	/// <summary>
	/// Text of the annotation.
	/// </summary>
	internal string text = string.Empty;

	/// <summary>
	/// Author of the annotation.
	/// </summary>
	private string author = string.Empty;

	/// <summary>
	/// The subject of the annotation.
	/// </summary>
	private string subject = string.Empty;

	/// <summary>
	/// The last date of the modification of the annotation.
	/// </summary>
	private DateTime modifiedDate;

	/// <summary>
	/// The annotation flags.
	/// </summary>
	private AnnotationFlag flags;

	/// <summary>
	/// Property bag that Color, Opacity and AnnotationFlags write into directly; it is created per
	/// instance, so annotations never share entries.
	/// </summary>
	private PropertyBag dictionary = new PropertyBag();

	private ColorValue innerColor;

	/// <summary>
	/// Starts fully opaque; the Opacity getter replaces it with a stored numeric entry whenever one
	/// exists.
	/// </summary>
	private float opacity = 1f;

	private bool flatten;

	private bool flattenPopUps;

	private Stylesheet pdfTag;

	internal AppearanceSettings appearance;

	private bool appearanceSet;

	/// <summary>
	/// Set by the Author setter when a new author value is stored; nothing in this class clears it.
	/// </summary>
	internal bool authorChanged;

	private object action;

	private LayoutContainer layer;

	private RotateAngle rotate;

	/// <summary>
	/// Set by every Rotate assignment, even one that repeats the current angle.
	/// </summary>
	internal bool rotationChanged;

	private RectangleInset inset = new RectangleInset();

	internal PageView normalAppearance;

	internal PageView downAppearance;

	private List<Annotation> children = new List<Annotation>();

	private string name;

	private float lineWidth;

	internal bool visible = true;

	internal bool readOnly;

	private float offset;

	private bool locked;

	internal bool noView;

	internal bool noPrint;

	/// <summary>
	/// Starts true; when false, the Bounds setter still stores a changed rectangle but skips the
	/// OnPropertyChanged call.
	/// </summary>
	internal bool autoRefresh = true;

	internal bool dirty;

	private DocumentSource documentSource;

	private int padding = 4;

	private bool lockedContents;

	internal bool hasFocus;

	internal List<Annotation> siblings;

	private PdfDocumentBase animationInfo;

	/// <summary>
	/// Backing delegate for PropertyChanged, only ever swapped through Interlocked.CompareExchange
	/// in the event accessors.
	/// </summary>
	private PropertyChangedEventHandler propertyChangedHandler;

	private bool initialized;

	private float[] dashPattern;

	/// <summary>
	/// Initializes a new instance of the Annotation class.
	/// </summary>
	internal Annotation()
	{
		InitializeFields();
	}

	/// <summary>
	/// Initializes a new instance of the Annotation class.
	/// </summary>
	/// <param name="renderer">The page.</param>
	/// <param name="text">The text of the annotation.</param>
	protected Annotation(DocumentRenderer renderer, string text)
	{
		InitializeFields();
		// A renderer that is not a ViewHost leaves page null, and Color then falls back to RGB
		// components.
		page = renderer as ViewHost;
		this.text = text;
		// The text goes both into the cached field and into the property bag as encoded text, so
		// the Text getter finds it either way.
		dictionary.Set(StringLookup.sfz(-1029361730), new EncodedText(text));
	}

	/// <summary>
	/// Initializes a new instance of the Annotation class.
	/// </summary>
	/// <param name="bounds">The coordinates of the annotation.</param>
	protected Annotation(Rect bounds)
	{
		InitializeFields();
		// Goes through the Bounds setter, so a rectangle other than Rect.Empty is also written to
		// the bag; an empty one leaves no entry because the field already equals it.
		Bounds = bounds;
	}

	/// <summary>
	/// Initializes a new instance of the Annotation class.
	/// </summary>
	/// <param name="annotationDictionary">The annotation dictionary.</param>
	/// <param name="reader">The page.</param>
	/// <param name="bounds">The annotation coordinates.</param>
	internal Annotation(PropertyBag annotationDictionary, PdfReader reader, Rect bounds)
	{
		InitializeFields();
		dictionary = annotationDictionary;
		Bounds = bounds;
	}

	/// <summary>
	/// The annotation dictionary.
	/// </summary>
	internal PropertyBag GetDictionary()
	{
		return dictionary;
	}

	internal PropertyBag GetAnnotationDictionary()
	{
		return dictionary;
	}

	/// <summary>
	/// The layer named by the dictionary's optional-content entry, over that entry's dictionary;
	/// null when there is none.
	/// </summary>
	private LayoutContainer ReadLayer()
	{
		PropertyBag layerDictionary = PdfReader.Resolve(GetDictionary().Get(StringLookup.sfz(-1029324986))) as PropertyBag;
		return layerDictionary == null ? null : new LayoutContainer { attributes = layerDictionary };
	}

	/// <summary>
	/// The page session the annotation was read from or placed on.
	/// </summary>
	internal PageSession GetOwnerPage()
	{
		return source;
	}

	/// <summary>
	/// Takes the annotation dictionary read from a document.
	/// </summary>
	internal void SetAnnotationDictionary(PropertyBag annotationDictionary)
	{
		dictionary = annotationDictionary;
	}

	/// <summary>
	/// Starts the dictionary of a new annotation with its type entry.
	/// </summary>
	private void InitializeFields()
	{
		dictionary.Set("Type", new NormalizedString("Annot"));
	}

	/// <summary>
	/// The bounds in PDF space for the /Rect entry: y is flipped against the page height, as the
	/// Bounds of a loaded annotation flip it back.
	/// </summary>
	private Rect GetPdfRect()
	{
		Rect rect = bounds;
		if (page != null)
		{
			rect.SetY(page.GetSize().GetHeight() - (bounds.GetY() + bounds.GetHeight()));
		}
		return rect;
	}

	/// <summary>
	/// Reports a changed property to the PropertyChanged handlers.
	/// </summary>
	internal void OnPropertyChanged(string propertyName)
	{
		propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	/// <summary>
	/// Takes the appearance settings made for this annotation.
	/// </summary>
	internal void SetAppearance(AppearanceSettings settings)
	{
		appearance = settings;
		appearanceSet = true;
	}

	/// <summary>
	/// Occurs when a property value changes.
	/// </summary>
	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			// Lock-free add: combine onto a snapshot and publish it with CompareExchange. If
			// another thread swapped the handler in the meantime, the exchange returns a different
			// delegate and the loop retries with that one.
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChangedHandler;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
		remove
		{
			// Same retry loop as add, using Delegate.Remove; removing a handler that was never
			// subscribed leaves the delegate unchanged.
			PropertyChangedEventHandler propertyChangedEventHandler = propertyChangedHandler;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
	}

	/// <summary>
	/// Gets or sets the color of the annotation.
	/// </summary>
	public virtual ColorValue Color
	{
		get
		{
			return color;
		}
		set
		{
			if (color != value)
			{
				color = value;
				// Components are built in the page's colour space when the annotation has a page,
				// otherwise in RGB.
				ColorSpace colorSpace = ColorSpace.RGB;
				if (Page != null)
				{
					colorSpace = Page.sip().GetSectionCollection().GetDocument().GetColorSpace();
				}
				ValueList components = color.ToPdfArray(colorSpace);
				// A non-zero GetAlpha() result writes the component list; zero removes the entry
				// instead of storing it.
				if (color.GetAlpha() != 0)
				{
					dictionary.Set(StringLookup.sfz(-1029431809), components);
				}
				else
				{
					dictionary.Remove(StringLookup.sfz(-1029431809));
				}
			}
			OnPropertyChanged(StringLookup.sfz(-1029639685));
		}
	}

	/// <summary>
	/// Gets or sets the opacity of the annotation.
	/// </summary>
	public virtual float Opacity
	{
		get
		{
			// A stored numeric entry wins over the field and also overwrites it, so a value read
			// from an existing document survives later reads.
			if (dictionary.GetEntries().ContainsKey(new NormalizedString(StringLookup.sfz(-1029361961))))
			{
				NumericValue storedOpacity = PdfReader.Resolve(dictionary.GetEntries()[new NormalizedString(StringLookup.sfz(-1029361961))]) as NumericValue;
				if (storedOpacity != null)
				{
					opacity = storedOpacity.ToSingle();
				}
			}
			return opacity;
		}
		set
		{
			// Only 0 to 1 inclusive is accepted: 0.5 is stored, while 1.2 or -0.1 throws
			// ArgumentException before anything changes.
			if (value < 0f || value > 1f)
			{
				throw new ArgumentException(StringLookup.sfz(-1029595173));
			}
			if (!opacity.Equals(value))
			{
				opacity = value;
				dictionary.Set(StringLookup.sfz(-1029361961), new NumericValue(opacity));
			}
			OnPropertyChanged(StringLookup.sfz(-1029595161));
		}
	}

	/// <summary>
	/// Gets or sets the inner color of the annotation.
	/// </summary>
	public virtual ColorValue InnerColor
	{
		get
		{
			return innerColor;
		}
		set
		{
			innerColor = value;
			OnPropertyChanged(StringLookup.sfz(-1029595371));
		}
	}

	/// <summary>
	/// Gets or sets the border of the annotation.
	/// </summary>
	public virtual BorderStyle Border
	{
		get
		{
			// Created on first read, so the getter never returns null; this lazily made object
			// reaches the bag only through the setter.
			if (border == null)
			{
				border = new BorderStyle();
			}
			return border;
		}
		set
		{
			border = value;
			GetDictionary().Set(StringLookup.sfz(-1029598128), border);
			OnPropertyChanged(StringLookup.sfz(-1029598128));
		}
	}

	/// <summary>
	/// Gets or sets location and size of the annotation.
	/// </summary>
	public virtual Rect Bounds
	{
		get
		{
			return bounds;
		}
		set
		{
			// Only a changed rectangle is written, and the stored list is built from GetPdfRect() rather
			// than from value directly.
			if (bounds != value)
			{
				bounds = value;
				Rect rect = GetPdfRect();
				GetDictionary().Set(StringLookup.sfz(-1029347113), ValueList.FromRect(rect));
			}
			if (autoRefresh)
			{
				OnPropertyChanged(StringLookup.sfz(-1029649661));
			}
		}
	}

	/// <summary>
	/// Gets or sets the coordinates of the annotation.
	/// </summary>
	public virtual FloatPoint Location
	{
		get
		{
			return bounds.GetLocation();
		}
		set
		{
			// Re-reads the Bounds property so a subclass override supplies the starting rectangle,
			// then changes it through SetLocation and writes the whole rectangle back.
			bounds = Bounds;
			bounds.SetLocation(value);
			GetDictionary().Set(StringLookup.sfz(-1029347113), ValueList.FromRect(bounds));
			OnPropertyChanged(StringLookup.sfz(-1029595388));
		}
	}

	/// <summary>
	/// Gets or sets the size of the annotation.
	/// </summary>
	public virtual AssetIndex Size
	{
		get
		{
			return bounds.GetSize();
		}
		set
		{
			// Same steps as Location but with the size value; unlike Bounds, the entry is written
			// and OnPropertyChanged runs even when nothing changed.
			bounds = Bounds;
			bounds.SetSize(value);
			GetDictionary().Set(StringLookup.sfz(-1029347113), ValueList.FromRect(bounds));
			OnPropertyChanged(StringLookup.sfz(-1029323148));
		}
	}

	/// <summary>
	/// Gets the page to which this annotation belongs.
	/// </summary>
	public ViewHost Page => page;

	/// <summary>
	/// Gets or sets the text of this annotation.
	/// </summary>
	public virtual string Text
	{
		get
		{
			// Reads the stored entry when present and refreshes the cached text; a missing or
			// non-text entry leaves the last cached value.
			if (GetDictionary().ContainsKey(StringLookup.sfz(-1029361730)))
			{
				EncodedText storedText = PdfReader.Resolve(GetDictionary().Get(StringLookup.sfz(-1029361730))) as EncodedText;
				if (storedText != null)
				{
					text = storedText.GetText();
				}
			}
			return text;
		}
		set
		{
			// Null is rejected with NullReferenceException; an empty string is accepted and
			// stored.
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029595339));
			}
			if (text != value)
			{
				text = value;
				GetDictionary().SetString(StringLookup.sfz(-1029361730), text);
			}
			OnPropertyChanged(StringLookup.sfz(-1029357210));
		}
	}

	/// <summary>
	/// Gets or sets the author of this annotation.
	/// </summary>
	public virtual string Author
	{
		get
		{
			// Two keys are checked in order: the first one found decides, and the second is only
			// consulted when the first is absent. A matching text entry refreshes the cached
			// author.
			if (GetDictionary().ContainsKey(StringLookup.sfz(-1029363478)))
			{
				if (PdfReader.Resolve(GetDictionary().Get(StringLookup.sfz(-1029363478))) is EncodedText)
				{
					EncodedText storedAuthor = GetDictionary().Get(StringLookup.sfz(-1029363478)) as EncodedText;
					if (storedAuthor != null)
					{
						author = storedAuthor.GetText();
					}
				}
			}
			else if (GetDictionary().ContainsKey(StringLookup.sfz(-1029423772)))
			{
				if (PdfReader.Resolve(GetDictionary().Get(StringLookup.sfz(-1029423772))) is EncodedText)
				{
					EncodedText storedTitle = GetDictionary().Get(StringLookup.sfz(-1029423772)) as EncodedText;
					if (storedTitle != null)
					{
						return author = storedTitle.GetText();
					}
				}
			}
			return author;
		}
		set
		{
			// Null throws; a changed value is written under the second key and marks
			// authorChanged.
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029363478));
			}
			if (author != value)
			{
				author = value;
				GetDictionary().SetString(StringLookup.sfz(-1029423772), author);
				authorChanged = true;
			}
			OnPropertyChanged(StringLookup.sfz(-1029363478));
		}
	}

	/// <summary>
	/// Gets or sets the subject of this annotation.
	/// </summary>
	public virtual string Subject
	{
		get
		{
			// Same two-key lookup as Author; when neither key is present, the cached subject,
			// empty by default, is returned.
			if (GetDictionary().ContainsKey(StringLookup.sfz(-1029363687)))
			{
				EncodedText storedSubject = PdfReader.Resolve(GetDictionary().Get(StringLookup.sfz(-1029363687))) as EncodedText;
				if (storedSubject != null)
				{
					subject = storedSubject.GetText();
				}
			}
			else if (GetDictionary().ContainsKey(StringLookup.sfz(-1029302771)))
			{
				EncodedText storedValue = PdfReader.Resolve(GetDictionary().Get(StringLookup.sfz(-1029302771))) as EncodedText;
				if (storedValue != null)
				{
					subject = storedValue.GetText();
				}
			}
			return subject;
		}
		set
		{
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029363687));
			}
			if (subject != value)
			{
				subject = value;
				GetDictionary().SetString(StringLookup.sfz(-1029302771), subject);
			}
			OnPropertyChanged(StringLookup.sfz(-1029363687));
		}
	}

	/// <summary>
	/// Gets or sets the date of last modification of this annotation.
	/// </summary>
	public virtual DateTime ModifiedDate
	{
		get
		{
			return modifiedDate;
		}
		set
		{
			if (modifiedDate != value)
			{
				modifiedDate = value;
				GetDictionary().Entry(StringLookup.sfz(-1029436914), modifiedDate);
			}
			OnPropertyChanged(StringLookup.sfz(-1029595345));
		}
	}

	/// <summary>
	/// Gets or sets the annotation flags.
	/// </summary>
	public virtual AnnotationFlag AnnotationFlags
	{
		get
		{
			return flags;
		}
		set
		{
			if (flags != value)
			{
				flags = value;
				// Stored in the bag as the integer value of the whole flag set.
				dictionary.SetValue(StringLookup.sfz(-1029438104), (int)flags);
			}
			OnPropertyChanged(StringLookup.sfz(-1029595328));
		}
	}

	/// <summary>
	/// Gets or sets whether annotation should be flattened (made non-editable).
	/// </summary>
	public bool Flatten
	{
		get
		{
			return flatten;
		}
		set
		{
			flatten = value;
			OnPropertyChanged(StringLookup.sfz(-1029595274));
		}
	}

	/// <summary>
	/// Gets or sets whether the pop-up form fields should be flatten along with the parent form field.
	/// </summary>
	public bool FlattenPopUps
	{
		get
		{
			return flattenPopUps;
		}
		set
		{
			flattenPopUps = value;
			OnPropertyChanged(StringLookup.sfz(-1029595292));
		}
	}

	/// <summary>
	/// Gets or sets the object that stores user data associated with the Annotation.
	/// </summary>
	public Stylesheet PdfTag
	{
		get
		{
			return pdfTag;
		}
		set
		{
			pdfTag = value;
			OnPropertyChanged(StringLookup.sfz(-1029595496));
		}
	}

	/// <summary>
	/// Gets or sets the PDF layer to which the annotation belongs.
	/// </summary>
	public LayoutContainer Layer
	{
		get
		{
			if (layer == null)
			{
				// Filled lazily from ReadLayer() on the first read, so later reads return the same
				// object.
				layer = ReadLayer();
			}
			return layer;
		}
		set
		{
			if (Layer != value)
			{
				layer = value;
				// A null value removes the bag entry; otherwise the entry is built from
				// layer.GetReference().
				if (layer is object)
				{
					GetDictionary().Set(StringLookup.sfz(-1029324986), layer.GetReference());
				}
				else
				{
					GetDictionary().Remove(StringLookup.sfz(-1029324986));
				}
				OnPropertyChanged(StringLookup.sfz(-1029595466));
			}
		}
	}

	/// <summary>
	/// Gets or sets the rotation of the annotation.
	/// </summary>
	public RotateAngle Rotate
	{
		get
		{
			// Every read replaces the field with ReadRotation()'s result rather than returning the last
			// assignment.
			rotate = ReadRotation();
			return rotate;
		}
		set
		{
			rotate = value;
			int num = 360;
			// Each enum step is 90 degrees, and results of 360 or more are reduced modulo 360: a
			// step count of 5 gives 450, stored as 90, and 4 gives 360, stored as 0.
			int num2 = (int)rotate * 90;
			if (num2 >= 360)
			{
				num2 %= num;
			}
			NumericValue value2 = new NumericValue(num2);
			GetDictionary()[StringLookup.sfz(-1029346356)] = value2;
			rotationChanged = true;
			OnPropertyChanged(StringLookup.sfz(-1029346356));
		}
	}

	/// <summary>
	/// The rotation stored under /Rotate (degrees, a multiple of 90, negative or past 360 taken
	/// modulo 360), or the last value set when there is none.
	/// </summary>
	private RotateAngle ReadRotation()
	{
		NumericValue degrees = PdfReader.Resolve(GetDictionary().Get("Rotate")) as NumericValue;
		if (degrees == null)
		{
			return rotate;
		}
		int steps = ((degrees.ToInt32() / 90) % 4 + 4) % 4;
		return (RotateAngle)steps;
	}

	/// <summary>
	/// Gets or sets the name of the annotation.
	/// </summary>
	public string Name
	{
		get
		{
			if (this is MarkupAnnotation)
			{
				MarkupAnnotation markup = this as MarkupAnnotation;
				if (markup != null)
				{
					return markup.Name;
				}
			}
			return name;
		}
		set
		{
			// Null and the empty string are both rejected with NullReferenceException before the
			// field changes.
			if (value == null || value == string.Empty)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029595486));
			}
			if (name != value)
			{
				name = value;
				GetDictionary()[StringLookup.sfz(-1029595443)] = new EncodedText(name);
			}
			OnPropertyChanged(StringLookup.sfz(-1029351698));
		}
	}

	/// <summary>
	/// Reports a changed property, as OnPropertyChanged does (the line annotations' setters call it).
	/// </summary>
	internal void NotifyChange(string propertyName)
	{
		OnPropertyChanged(propertyName);
	}

	internal void Update(string propertyName)
	{
		OnPropertyChanged(propertyName);
	}

	internal void SetModified(string propertyName)
	{
		OnPropertyChanged(propertyName);
	}
}
