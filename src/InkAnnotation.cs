/*
 * Annotation read from an existing PropertyBag and PdfReader. Its setters write border settings
 * into the GetDictionary() dictionary and report them through OnPropertyChanged, while the review and comment collections
 * are built lazily and cached.
 */
using System;

internal sealed class InkAnnotation : MarkupAnnotation
{
	PdfReader reader;
	ValueList values;
	bool flag;
	BorderFormat lineBorder = new BorderFormat();
	ImageSettings borderEffect;
	float width;
	bool effectSet;

	internal InkAnnotation(PropertyBag source, PdfReader reader, Rect bounds, string content) : base(source, reader)
	{
		// A null content throws before LoadFrom runs or any field here is set.
		if (content == null)
		{
			throw new System.NullReferenceException(StringLookup.sfz(-1029600055));
		}
		LoadFrom(source);
		this.reader = reader;
		text = content;
		borderEffect = new ImageSettings(source);
	}


	public ReviewCollection ReviewHistory
	{
		get
		{
			if (reviewHistoryCache == null)
			{
				// Created on first read with flag true; Comments does the same with flag false.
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

	public BorderFormat LineBorder
	{
		get
		{
			// Each read replaces the field with the result of GetBorder(), so the getter reflects that
			// call rather than the last value assigned.
			lineBorder = GetBorder();
			return lineBorder;
		}
		set
		{
			lineBorder = value;
			GetDictionary().Set(StringLookup.sfz(-1029601496), lineBorder);
			OnPropertyChanged(StringLookup.sfz(-1029601128));
		}
	}

	public ImageSettings BorderEffect
	{
		get { InkAnnotation self = this; return self.borderEffect; }
		set
		{
			borderEffect = value;
			GetDictionary().Set(StringLookup.sfz(-1029666711), borderEffect);
			// effectSet is raised when ContainsKey reports the key and is never cleared here.
			if (GetDictionary().ContainsKey(StringLookup.sfz(-1029351523)))
			{
				effectSet = true;
			}
			OnPropertyChanged(StringLookup.sfz(-1029601481));
		}
	}
}
