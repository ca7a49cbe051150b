/*
 * Markup annotation loaded from an existing dictionary that adds a border, a border effect and two
 * cached reply collections. Each collection is built on first read from the page and the property
 * bag and is reused afterwards.
 */
using System;

internal sealed partial class ReviewAnnotation : MarkupAnnotation
{
	private BorderFormat border = new BorderFormat();

	private PdfReader reader;

	private ValueList values;

	private bool isOpen;

	private float intensity;

	private ImageSettings borderEffect;

	/// <summary>
	/// Initializes a new instance of the ReviewAnnotation class.
	/// </summary>
	/// <param name="dictionary">The annotation dictionary.</param>
	/// <param name="reader">The document.</param>
	/// <param name="bounds">The annotation coordinates.</param>
	/// <param name="contents">The text of the annotation.</param>
	internal ReviewAnnotation(PropertyBag dictionary, PdfReader reader, Rect bounds, string contents) : base(dictionary, reader)
	{
		// Null contents throws before LoadFrom sees the dictionary; the text is then set on the field
		// only, not written to the bag.
		if (contents == null)
		{
			throw new NullReferenceException(StringLookup.sfz(-1029600055));
		}
		LoadFrom(dictionary);
		this.reader = reader;
		text = contents;
		borderEffect = new ImageSettings(dictionary);
	}

	/// <summary>
	/// Gets or sets border of the annotation.
	/// </summary>
	public new BorderFormat Border
	{
		get
		{
			// Each read rebuilds the border through GetBorder() and replaces the field.
			border = GetBorder();
			return border;
		}
		set
		{
			border = value;
			GetDictionary().Set(StringLookup.sfz(-1029601496), border);
			OnPropertyChanged(StringLookup.sfz(-1029598128));
		}
	}

	/// <summary>
	/// Gets the object that stores review history - stamp replies of different statuses.
	/// </summary>
	public ReviewCollection ReviewHistory
	{
		get
		{
			if (reviewHistoryCache == null)
			{
				// Both collections share the page and the bag; the flag passed is true here and
				// false for Comments, which is all that tells them apart.
				reviewHistoryCache = new ReviewCollection(Page, GetDictionary(), true);
			}
			return reviewHistoryCache;
		}
	}

	/// <summary>
	/// Gets the object that stores comment history - regular replies.
	/// </summary>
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

	/// <summary>
	/// Gets or sets the border effect for annotation.
	/// </summary>
	public ImageSettings BorderEffect
	{
		get
		{
			return borderEffect;
		}
		set
		{
			// Null is rejected; a new effect is written to the bag and then OnPropertyChanged runs.
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029601481));
			}
			borderEffect = value;
			GetDictionary().Set(StringLookup.sfz(-1029666711), borderEffect);
			OnPropertyChanged(StringLookup.sfz(-1029601481));
		}
	}
}
