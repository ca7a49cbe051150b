/*
 * Base class for page resources that are read through a pdf reader. The constructor needs both a
 * property bag and a reader. It applies the properties through Update and only then stores the
 * reader. CreationDate returns the stored date when hasCreationDate is set; otherwise it calls
 * GetCreationDate on every read. The Type and Page setters store the new value first and then call
 * Update with a looked-up key.
 */
using System;

/// <summary>
/// A resource that belongs to a pdf page and is read through a pdf reader.
/// </summary>
internal abstract partial class PageResource : Annotation
{
    #region Class Fields

    private PageResource.StatusHandler statusHandler;
    public int Slot;
    private PdfReader reader;
    private bool isLoaded;
    private int index;
    private string name;
    private string title;
    private Annotation parent;
    private bool hasCreationDate;
    private DateTime creationDate;
    internal ImageType currentType = ImageType.Null;

    #endregion

    #region Constructors

    internal PageResource(PropertyBag properties, PdfReader reader)
    {
        // Both arguments are checked before anything is applied, so a null argument leaves the
        // instance untouched.
        if (properties == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029599837));
        }

        if (reader == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029599828));
        }

        Update(properties);
        this.reader = reader;
    }

    #endregion

    /// <summary>
    /// Takes the annotation dictionary read through the reader.
    /// </summary>
    internal void Update(PropertyBag properties)
    {
        SetAnnotationDictionary(properties);
    }

    /// <summary>
    /// Reports a changed property.
    /// </summary>
    internal void Update(string propertyName)
    {
        OnPropertyChanged(propertyName);
    }

    /// <summary>
    /// The /CreationDate entry, a PDF date (D:YYYYMMDDHHmmSS followed by Z or +HH'mm' / -HH'mm';
    /// every part after the year optional), in local time; DateTime.MinValue when there is none
    /// or it does not parse.
    /// </summary>
    private DateTime GetCreationDate()
    {
        return ReadDate("CreationDate");
    }

    /// <summary>
    /// A PDF date entry of the annotation dictionary (as for /CreationDate); DateTime.MinValue
    /// when there is none or it does not parse.
    /// </summary>
    internal DateTime ReadDate(string key)
    {
        EncodedText value = PdfReader.Resolve(GetDictionary().Get(key)) as EncodedText;
        string text = value == null ? string.Empty : value.Decode();
        if (text.StartsWith("D:"))
            text = text.Substring(2);
        int digits = 0;
        while (digits < text.Length && digits < 14 && char.IsDigit(text[digits]))
            digits++;
        if (digits < 4)
            return DateTime.MinValue;
        string stamp = text.Substring(0, digits) + "0101000000".Substring(digits - 4);
        DateTime time;
        if (!DateTime.TryParseExact(stamp, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out time))
            return DateTime.MinValue;
        string zone = text.Substring(digits);
        if (zone.Length == 0)
            return time;
        TimeSpan offset = TimeSpan.Zero;
        if (zone[0] == '+' || zone[0] == '-')
        {
            string[] parts = zone.Substring(1).Split('\'');
            int hours, minutes;
            int.TryParse(parts[0], out hours);
            int.TryParse(parts.Length > 1 ? parts[1] : "0", out minutes);
            offset = new TimeSpan(hours, minutes, 0);
            if (zone[0] == '-')
                offset = offset.Negate();
        }
        return new DateTimeOffset(time, offset).LocalDateTime;
    }

    #region Public Properties

    /// <summary>
    /// The creation date of this resource.
    /// </summary>
    public DateTime CreationDate
    {
        get
        {
            if (hasCreationDate)
            {
                return creationDate;
            }

            return GetCreationDate();
        }
    }

    /// <summary>
    /// The type of this resource.
    /// </summary>
    public ImageType Type
    {
        get
        {
            return currentType;
        }
        internal set
        {
            currentType = value;
            Update(StringLookup.Get(-1029353013));
        }
    }

    /// <summary>
    /// The page that holds this resource.
    /// </summary>
    public PageSession Page
    {
        get
        {
            return source;
        }
        set
        {
            source = value;
            Update(StringLookup.Get(-1029323709));
        }
    }

    #endregion

    internal delegate void StatusHandler(string message);
}
