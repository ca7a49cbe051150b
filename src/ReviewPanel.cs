/*
 * Markup annotation for review notes that exposes a state, a state model, an open flag and an
 * icon. Each setter stores the value in a field, writes it into the annotation dictionary and
 * raises a property-changed notification. Getters read through helper methods rather than those
 * fields. ReviewHistory and Comments build ReviewCollection objects over the page and dictionary
 * on first access and cache them.
 */
using System;

internal sealed partial class ReviewPanel : MarkupAnnotation
{
    private string iconName = string.Empty;
    private PdfReader reader;
    private bool open;
    private NoteIcon noteIcon;
    private ReviewState state;
    private ReviewStatus stateModel;
    private bool iconNameSet;

    internal ReviewPanel(PropertyBag properties, PdfReader pdfReader, Rect bounds, string icon) : base(properties, pdfReader)
    {
        // A null icon is rejected before Initialize runs, so nothing is set up when it fails.
        if (icon == null)
            throw new ArgumentNullException(StringLookup.Get(-1029601037));
        
        // Initialize runs before reader is stored, so this class's reader field is still null
        // while it executes.
        Initialize(properties);
        reader = pdfReader;
        text = icon;
    }

    /// <summary>
    /// Gets the collection of reviews for this annotation.
    /// </summary>
    public ReviewCollection ReviewHistory
    {
        get
        {
            // true selects the review history; Comments builds the same kind of collection with
            // false.
            if (reviewHistoryCache == null)
                reviewHistoryCache = new ReviewCollection(Page, GetDictionary(), true);
            return reviewHistoryCache;
        }
    }

    /// <summary>
    /// Gets the collection of comments for this annotation.
    /// </summary>
    public ReviewCollection Comments
    {
        get
        {
            if (commentsCache == null)
                commentsCache = new ReviewCollection(Page, GetDictionary(), false);
            return commentsCache;
        }
    }

    /// <summary>
    /// Gets and sets the reviewer's state for this annotation.
    /// </summary>
    public ReviewState State
    {
        get
        {
            // Reads through GetState rather than the state field.
            return GetState();
        }
        set
        {
            state = value;
            // The value is stored by its enum member name as encoded text, so renaming a member
            // changes what is written to the dictionary.
            GetDictionary().SetValue(StringLookup.Get(-1029601028), new EncodedText(state.ToString()));
            RaisePropertyChanged(StringLookup.Get(-1029601028));
        }
    }

    /// <summary>
    /// Gets and sets the reviewer's state model for this annotation.
    /// </summary>
    public ReviewStatus StateModel
    {
        get
        {
            return GetStateModel();
        }
        set
        {
            stateModel = value;
            GetDictionary().SetValue(StringLookup.Get(-1029601048), new EncodedText(stateModel.ToString()));
            RaisePropertyChanged(StringLookup.Get(-1029601048));
        }
    }

    /// <summary>
    /// Gets and sets whether the note pop-up should display open when the page is viewed.
    /// </summary>
    public bool Open
    {
        get
        {
            return GetOpen();
        }
        set
        {
            open = value;
            // Written as a flag, unlike the text values used for State and StateModel.
            GetDictionary().SetFlag(StringLookup.Get(-1029601253), open);
            RaisePropertyChanged(StringLookup.Get(-1029601253));
        }
    }

    /// <summary>
    /// Gets and sets the annotation's icon.
    /// </summary>
    public NoteIcon Icon
    {
        get
        {
            return GetIcon();
        }
        set
        {
            noteIcon = value;
            // The icon is stored as a plain ToString string, unlike State, which is wrapped in
            // EncodedText.
            GetDictionary().SetValue(StringLookup.Get(-1029351698), noteIcon.ToString());
            RaisePropertyChanged(StringLookup.Get(-1029601276));
        }
    }

    /// <summary>
    /// Gets and sets the annotation's icon by name.
    /// </summary>
    public string IconName
    {
        get
        {
            // Every read refreshes iconName from ReadIconName, so a value set earlier is replaced
            // by whatever that method returns.
            iconName = ReadIconName();

            return iconName;
        }
        set
        {
            iconName = value;
            // Goes through the Icon setter first, which writes the icon entry and raises its own
            // notification. For a non-null name, the same dictionary key is then overwritten with
            // an escaped NormalizedString of the raw name, so the name takes precedence.
            Icon = ParseIcon(iconName);
            if (iconName != null)
                GetDictionary()[StringLookup.Get(-1029351698)] = new NormalizedString(NormalizedString.Escape(iconName));
            // Set to true even when the assigned name is null.
            iconNameSet = true;
            RaisePropertyChanged(StringLookup.Get(-1029601231));
        }
    }

    /// <summary>
    /// Takes the annotation dictionary read from the document.
    /// </summary>
    private void Initialize(PropertyBag properties)
    {
        SetAnnotationDictionary(properties);
    }

    private void RaisePropertyChanged(string propertyName)
    {
        OnPropertyChanged(propertyName);
    }

    /// <summary>
    /// The text or name stored under the key, or null.
    /// </summary>
    private string ReadText(string key)
    {
        NodeValue value = PdfReader.Resolve(GetDictionary().Get(key));
        if (value is EncodedText)
            return ((EncodedText)value).Decode();
        if (value is NormalizedString)
            return ((NormalizedString)value).GetName();
        return null;
    }

    private ReviewState GetState()
    {
        ReviewState result;
        return Enum.TryParse(ReadText(StringLookup.Get(-1029601028)), out result) ? result : state;
    }

    private ReviewStatus GetStateModel()
    {
        ReviewStatus result;
        return Enum.TryParse(ReadText(StringLookup.Get(-1029601048)), out result) ? result : stateModel;
    }

    private bool GetOpen()
    {
        BlobValue value = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029601253))) as BlobValue;
        return value != null ? value.GetValue() : open;
    }

    private string ReadIconName()
    {
        return ReadText(StringLookup.Get(-1029351698)) ?? iconName;
    }

    private NoteIcon GetIcon()
    {
        return ParseIcon(ReadIconName());
    }

    /// <summary>
    /// The standard icon of the name; Note for a custom or missing name.
    /// </summary>
    private static NoteIcon ParseIcon(string name)
    {
        NoteIcon icon;
        return Enum.TryParse(name, out icon) ? icon : NoteIcon.Note;
    }
}
