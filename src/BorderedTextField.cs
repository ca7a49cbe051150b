/*
 * Represents a markup annotation with text, border and border effect over a PDF dictionary.
 * Setters write the new value into the dictionary and call MarkModified. Review and comment
 * collections are built on first use and cached.
 */
using System;

internal sealed partial class BorderedTextField : MarkupAnnotation
{
    private PdfReader _reader;
    private ValueList _points;
    private bool _isModified;
    private ImageSettings _borderEffect;
    private float _opacity;
    private BorderFormat _border = new BorderFormat();

    internal BorderedTextField(PropertyBag dictionary, PdfReader reader, Rect bounds, string text)
        : base(dictionary, reader)
    {
        if (text == null)
        {
            // A null text throws NullReferenceException, not ArgumentNullException.
            throw new NullReferenceException(StringLookup.Get(-1029600055));
        }
        LoadFrom(dictionary);
        _reader = reader;
        // Text is set after LoadFrom and after _reader is stored; the border effect is then built
        // from the same dictionary.
        Text = text;
        _borderEffect = new ImageSettings(dictionary);
    }

    public ReviewCollection ReviewHistory
    {
        get
        {
            if (reviewHistoryCache == null)
            {
                reviewHistoryCache = new ReviewCollection(Page, GetDictionary(), true);
            }
            return reviewHistoryCache;
        }
    }

    public ImageSettings BorderEffect
    {
        get
        {
            return _borderEffect;
        }
        set
        {
            _borderEffect = value;
            GetDictionary().Set(StringLookup.Get(-1029666711), _borderEffect);
            MarkModified(StringLookup.Get(-1029601481));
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

    public BorderFormat Border
    {
        get
        {
            // Every read rebuilds the border with ReadBorder and overwrites _border, so a value
            // set earlier is seen again only through the dictionary.
            _border = ReadBorder();
            return _border;
        }
        set
        {
            _border = value;
            GetDictionary().Set(StringLookup.Get(-1029601496), _border);
            MarkModified(StringLookup.Get(-1029598128));
        }
    }
}
