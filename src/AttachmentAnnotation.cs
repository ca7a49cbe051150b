/*
 * Represents a file attachment annotation over a PDF annotation dictionary read through a
 * PdfReader. It exposes the icon, which is written back into the dictionary as text. It also
 * offers lazily built review and comment collections, and the attached file's name and bytes, both
 * found by resolving the dictionary's file specification entry.
 */
using System;

/// <summary>
/// File attachment annotation.
/// </summary>
internal sealed partial class AttachmentAnnotation : MarkupAnnotation
{
    private PdfReader _reader;
    private FileAttachmentIcon _icon;

    internal AttachmentAnnotation(PropertyBag dictionary, PdfReader reader, Rect bounds, string fileName)
        : base(dictionary, reader)
    {
        // Only fileName is checked for null; LoadFrom then runs before _reader is stored.
        if (fileName == null)
        {
            throw new ArgumentNullException(StringLookup.Get(-1029600109));
        }
        LoadFrom(dictionary);
        _reader = reader;
    }

    public ReviewCollection ReviewHistory
    {
        get
        {
            // Built on first access and cached, so later reads return the same collection; true
            // selects review history, while Comments passes false.
            if (reviewHistoryCache == null)
            {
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

    public FileAttachmentIcon Icon
    {
        get
        {
            // Reads through GetIcon rather than returning the field that the setter writes.
            return GetIcon();
        }
        set
        {
            _icon = value;
            GetDictionary().SetValue(StringLookup.Get(-1029351698), _icon.ToString());
        }
    }

    public string FileName
    {
        get
        {
            PropertyBag fileSpec = _reader.ResolveObject(GetDictionary().Get(StringLookup.Get(-1029302751))) as PropertyBag;
            string name = StringLookup.Get(-1029434832);
            if (fileSpec == null)
            {
                return name;
            }
            // Three keys are tried in a fixed order and the first one present wins; when none is
            // present, the initial lookup string is returned.
            if (fileSpec.ContainsKey(StringLookup.Get(-1029438104)))
            {
                name = (fileSpec.Get(StringLookup.Get(-1029438104)) as EncodedText).GetText();
            }
            else if (fileSpec.ContainsKey(StringLookup.Get(-1029302705)))
            {
                name = (fileSpec.Get(StringLookup.Get(-1029302705)) as EncodedText).GetText();
            }
            else if (fileSpec.ContainsKey(StringLookup.Get(-1029302716)))
            {
                name = (fileSpec.Get(StringLookup.Get(-1029302716)) as EncodedText).GetText();
            }
            return name;
        }
    }

    public byte[] Data
    {
        get
        {
            // Stays null unless every step succeeds: a file specification dictionary, its
            // embedded-files entry, an entry under the key FileName tries first, a wrapper and
            // finally a PdfStreamObject.
            byte[] data = null;
            PropertyBag fileSpec = _reader.ResolveObject(GetDictionary().Get(StringLookup.Get(-1029302751))) as PropertyBag;
            if (fileSpec != null && fileSpec.ContainsKey(StringLookup.Get(-1029302664)))
            {
                PropertyBag embeddedFiles;
                // The entry can be a direct dictionary or a wrapper whose target is resolved with
                // GetTarget.
                if (fileSpec.Get(StringLookup.Get(-1029302664)) is PropertyBag)
                {
                    embeddedFiles = fileSpec.Get(StringLookup.Get(-1029302664)) as PropertyBag;
                }
                else
                {
                    embeddedFiles = (fileSpec.Get(StringLookup.Get(-1029302664)) as ItemWrapper).GetTarget() as PropertyBag;
                }

                if (embeddedFiles != null && embeddedFiles.ContainsKey(StringLookup.Get(-1029438104)))
                {
                    ItemWrapper wrapper = embeddedFiles.Get(StringLookup.Get(-1029438104)) as ItemWrapper;
                    if (wrapper != null)
                    {
                        PdfStreamObject stream = wrapper.GetTarget() as PdfStreamObject;
                        if (stream != null)
                        {
                            data = stream.GetDecodedBytes();
                        }
                    }
                }
            }
            return data;
        }
    }

    /// <summary>
    /// The icon named in the dictionary under the key the Icon setter writes; PushPin when it
    /// names none of the icons.
    /// </summary>
    private FileAttachmentIcon GetIcon()
    {
        NormalizedString name = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029351698))) as NormalizedString;
        FileAttachmentIcon icon;
        return name != null && Enum.TryParse(name.GetName(), out icon) ? icon : FileAttachmentIcon.PushPin;
    }
}
