/*
 * Exposes a form widget's event actions, page-relative bounds, border, font, default index,
 * visibility and rotation as properties that read from and write back to the widget's merged and
 * widget dictionaries. Getters for the six event actions resolve lazily and cache in fields, and
 * their setters rebuild the action dictionary, store one trigger entry, set the dirty flag and
 * raise a change notification. Bounds converts between the stored rectangle and one with y counted
 * from the top, using the page size and whichever of two page box entries is present. Location and
 * Size round-trip through Bounds. Most setters also raise a per-property dirty flag, and
 * SavedState snapshots these values, correcting the bounds on rotated pages.
 */
using System;
using System.Collections.Generic;

internal partial class WidgetElement : FormElement
{
    /// <summary>
    /// Rebuilt from the owner document's actions by every event setter before its own trigger entry
    /// is stored.
    /// </summary>
    private ActionList actionList;
    private ElementBase mouseEnterAction;
    private ElementBase mouseLeaveAction;
    private ElementBase mouseDownAction;
    private ElementBase mouseUpAction;
    private ElementBase gotFocusAction;
    private ElementBase lostFocusAction;
    private ColorFill colorFill;

    private WidgetStyle widgetStyle = new WidgetStyle();

    internal ValueList ValueBuffer = new ValueList();
    /// <summary>
    /// Cached default-appearance font; the Font getter returns it without reparsing when there is
    /// no kids entry or at most one kid, and the Font setter replaces it.
    /// </summary>
    internal FontBase CurrentFont;
    /// <summary>
    /// Per-kid font cache keyed by kid index; the Font setter fills it for each kid it updates, and
    /// with several kids the getter serves DefaultIndex from it.
    /// </summary>
    private Dictionary<int, FontBase> fontsByIndex = new Dictionary<int, FontBase>();

    /// <summary>
    /// Last visibility read or assigned; the Visibility getter refreshes it on every read.
    /// </summary>
    private FlagVisibility visibility;
    internal bool IsLocked;
    internal bool IsDirty;
    /// <summary>
    /// Set by the border setters, while RotationDirty, FontDirty and BoundsDirty are set by the
    /// rotation setter, the font setter and the Bounds getter respectively.
    /// </summary>
    internal bool StyleDirty;
    internal int Rotation;
    internal bool RotationDirty;
    internal bool VisibleDirty;
    internal bool FontDirty;
    internal bool BoundsDirty;
    /// <summary>
    /// True only while the MouseUp getter is fetching its merged action.
    /// </summary>
    private bool readingMouseUp;
    internal bool IsHidden;

    internal WidgetElement(PropertyBag dictionary, PdfReader reader)
        : base(dictionary, reader)
    {
    }

    /// <summary>
    /// Marks the field changed (IsDirty).
    /// </summary>
    internal void SetDirtyFlag(bool dirty)
    {
        IsDirty = dirty;
    }

    /// <summary>
    /// Reports a changed property to the PropertyChanged handlers.
    /// </summary>
    internal void MarkChanged(string propertyName)
    {
        RaisePropertyChanged(propertyName);
    }

    /// <summary>
    /// Lazily resolves the merged action for this trigger key and caches it; a null result is not
    /// cached, so the lookup repeats on later reads, and assigning null is ignored.
    /// </summary>
    public ElementBase MouseEnter
    {
        get
        {
            if (mouseEnterAction == null)
                mouseEnterAction = GetMergedAction(StringLookup.Get(-1029433035));
            return mouseEnterAction;
        }
        set
        {
            if (value != null)
            {
                mouseEnterAction = value;

                // A fresh ActionList is stored under the action key and then resolved back to a
                // dictionary, so that the single trigger can be added to it and the dictionary put
                // back; every event setter repeats this sequence with its own trigger key.
                actionList = new ActionList(GetOwnerDocument().Actions);
                PropertyBag pdfDict = GetWidgetDictionary(GetMergedDictionary(), GetReader());
                pdfDict.Set(StringLookup.Get(-1029666617), actionList);

                PropertyBag actDict = PdfReader.Resolve(pdfDict.Get(StringLookup.Get(-1029666617))) as PropertyBag;
                actDict.Set(StringLookup.Get(-1029433035), mouseEnterAction);
                pdfDict.Put(StringLookup.Get(-1029666617), actDict);
                SetDirtyFlag(true);

                MarkChanged(StringLookup.Get(-1029574869));
            }
        }
    }

    public ElementBase MouseUp
    {
        get
        {
            if (mouseUpAction == null)
            {
                // The flag is raised just around this lookup and cleared once the lookup returns.
                readingMouseUp = true;
                mouseUpAction = GetMergedAction(StringLookup.Get(-1029424492));
                readingMouseUp = false;
            }
            return mouseUpAction;
        }
        set
        {
            if (value != null)
            {
                mouseUpAction = value;

                actionList = new ActionList(GetOwnerDocument().Actions);
                PropertyBag pdfDict = GetWidgetDictionary(GetMergedDictionary(), GetReader());
                pdfDict.Set(StringLookup.Get(-1029666617), actionList);

                PropertyBag actDict = PdfReader.Resolve(pdfDict.Get(StringLookup.Get(-1029666617))) as PropertyBag;
                actDict.Set(StringLookup.Get(-1029424492), mouseUpAction);
                pdfDict.Put(StringLookup.Get(-1029666617), actDict);
                SetDirtyFlag(true);

                MarkChanged(StringLookup.Get(-1029574822));
            }
        }
    }

    public ElementBase MouseDown
    {
        get
        {
            if (mouseDownAction == null)
                mouseDownAction = GetMergedAction(StringLookup.Get(-1029432553));
            return mouseDownAction;
        }
        set
        {
            if (value != null)
            {
                mouseDownAction = value;

                actionList = new ActionList(GetOwnerDocument().Actions);
                PropertyBag pdfDict = GetWidgetDictionary(GetMergedDictionary(), GetReader());
                pdfDict.Set(StringLookup.Get(-1029666617), actionList);

                PropertyBag actDict = PdfReader.Resolve(pdfDict.Get(StringLookup.Get(-1029666617))) as PropertyBag;
                actDict.Set(StringLookup.Get(-1029432553), mouseDownAction);
                pdfDict.Put(StringLookup.Get(-1029666617), actDict);
                SetDirtyFlag(true);

                MarkChanged(StringLookup.Get(-1029574840));
            }
        }
    }

    public ElementBase MouseLeave
    {
        get
        {
            if (mouseLeaveAction == null)
                mouseLeaveAction = GetMergedAction(StringLookup.Get(-1029429854));
            return mouseLeaveAction;
        }
        set
        {
            if (value != null)
            {
                mouseLeaveAction = value;

                actionList = new ActionList(GetOwnerDocument().Actions);
                PropertyBag pdfDict = GetWidgetDictionary(GetMergedDictionary(), GetReader());
                pdfDict.Set(StringLookup.Get(-1029666617), actionList);

                PropertyBag actDict = PdfReader.Resolve(pdfDict.Get(StringLookup.Get(-1029666617))) as PropertyBag;
                actDict.Set(StringLookup.Get(-1029429854), mouseLeaveAction);
                pdfDict.Put(StringLookup.Get(-1029666617), actDict);
                SetDirtyFlag(true);

                MarkChanged(StringLookup.Get(-1029574792));
            }
        }
    }

    /// <summary>
    /// The focus actions follow the same lazy-cache and rebuild pattern as the mouse actions, each
    /// keyed by its own trigger name.
    /// </summary>
    public ElementBase GotFocus
    {
        get
        {
            if (gotFocusAction == null)
                gotFocusAction = GetMergedAction(StringLookup.Get(-1029596308));
            return gotFocusAction;
        }
        set
        {
            if (value != null)
            {
                gotFocusAction = value;

                actionList = new ActionList(GetOwnerDocument().Actions);
                PropertyBag pdfDict = GetWidgetDictionary(GetMergedDictionary(), GetReader());
                pdfDict.Set(StringLookup.Get(-1029666617), actionList);

                PropertyBag actDict = PdfReader.Resolve(pdfDict.Get(StringLookup.Get(-1029666617))) as PropertyBag;
                actDict.Set(StringLookup.Get(-1029596308), gotFocusAction);
                pdfDict.Put(StringLookup.Get(-1029666617), actDict);
                SetDirtyFlag(true);

                MarkChanged(StringLookup.Get(-1029574805));
            }
        }
    }

    public ElementBase LostFocus
    {
        get
        {
            if (lostFocusAction == null)
                lostFocusAction = GetMergedAction(StringLookup.Get(-1029596521));
            return lostFocusAction;
        }
        set
        {
            if (value != null)
            {
                lostFocusAction = value;

                actionList = new ActionList(GetOwnerDocument().Actions);
                PropertyBag pdfDict = GetWidgetDictionary(GetMergedDictionary(), GetReader());
                pdfDict.Set(StringLookup.Get(-1029666617), actionList);

                PropertyBag actDict = PdfReader.Resolve(pdfDict.Get(StringLookup.Get(-1029666617))) as PropertyBag;
                actDict.Set(StringLookup.Get(-1029596521), lostFocusAction);
                pdfDict.Put(StringLookup.Get(-1029666617), actDict);
                SetDirtyFlag(true);

                MarkChanged(StringLookup.Get(-1029575016));
            }
        }

    }

    /// <summary>
    /// Returns the stored rectangle with y flipped to count from the top of the reference box, and
    /// with an x shift when that box is offset; reading does not change the dictionary, but it sets
    /// BoundsDirty when the first box entry exists.
    /// </summary>
    public Rect Bounds
    {
        get
        {
            Rect recf = GetRectangle(GetMergedDictionary(), GetReader());
            // The first box entry wins, and when it is present the second entry is never
            // consulted.
            if (Page != null && Page.GetDictionary().ContainsKey(StringLookup.Get(-1029332491)))
            {
                BoundsDirty = true;
                ValueList ar = null;
                // The entry may be an inline array or an indirect object whose base data object is
                // the array.
                if (Page.GetDictionary().Get(StringLookup.Get(-1029332491)) is ValueList)
                    ar = Page.GetDictionary().Get(StringLookup.Get(-1029332491)) as ValueList;
                else
                    ar = (Page.GetDictionary().Get(StringLookup.Get(-1029332491)) as ItemWrapper).GetBaseDataObject() as ValueList;

                // With fewer than four entries the rectangle is returned as stored, without
                // conversion.
                if (ar != null && ar.GetCount() > 3)
                {
                    NumericValue llx = PdfReader.Dereference(ar[0]) as NumericValue, lly = PdfReader.Dereference(ar[1]) as NumericValue, urx = PdfReader.Dereference(ar[2]) as NumericValue, ury = PdfReader.Dereference(ar[3]) as NumericValue;
                    // Offset boxes, and boxes whose upper corner matches the page size, are
                    // converted against the box itself; for example, box [10 0 612 800] with rect
                    // x 50, y 100, height 20 gives x 40 and y 800 − 120 = 680. Otherwise y is
                    // flipped about the page height.
                    if (llx.GetFloat() != 0 || lly.GetFloat() != 0 || Page.GetSize().GetWidth() == urx.GetFloat() || Page.GetSize().GetHeight() == ury.GetFloat())
                    {
                        recf.SetX(recf.GetX() - llx.GetFloat());
                        recf.SetY(ury.GetFloat() - (recf.GetY() + recf.GetHeight()));
                    }
                    else
                        recf.SetY(Page.GetSize().GetHeight() - (recf.GetY() + recf.GetHeight()));
                }
                return recf;
            }

            // For the second box, missing or non-numeric corners leave all four values at zero,
            // which leads to the plain page-height flip.
            if (Page != null && Page.GetDictionary().ContainsKey(StringLookup.Get(-1029332593)))
            {
                ValueList ar = null;
                float fx, fy, fwidth, fheight;
                fx = fy = fwidth = fheight = 0;
                if (PdfReader.Dereference(Page.GetDictionary().Get(StringLookup.Get(-1029332593))) is ValueList)
                    ar = PdfReader.Dereference(Page.GetDictionary().Get(StringLookup.Get(-1029332593))) as ValueList;

                if (ar != null && ar.GetCount() > 3)
                {
                    NumericValue llx = PdfReader.Dereference(ar[0]) as NumericValue, lly = PdfReader.Dereference(ar[1]) as NumericValue, urx = PdfReader.Dereference(ar[2]) as NumericValue, ury = PdfReader.Dereference(ar[3]) as NumericValue;
                    if (llx != null && lly != null && urx != null && ury != null)
                    {
                        fx = llx.GetFloat();
                        fy = lly.GetFloat();
                        fwidth = urx.GetFloat();
                        fheight = ury.GetFloat();
                    }
                }
                // Unlike the first-box branch, only positive offsets or a size match take this
                // path, and y is flipped about the box's top only when that top is positive.
                if (fx > 0 || fy > 0 || Page.GetSize().GetWidth() == fwidth || Page.GetSize().GetHeight() == fheight)
                {
                    recf.SetX(recf.GetX() - fx);
                    if (fheight > 0)
                        recf.SetY(fheight - (recf.GetY() + recf.GetHeight()));
                    else
                        recf.SetY(Page.GetSize().GetHeight() - (recf.GetY() + recf.GetHeight()));
                }
                else
                {
                    recf.SetY(Page.GetSize().GetHeight() - (recf.GetY() + recf.GetHeight()));
                    // This branch is reached only with zero or negative corners that do not match
                    // the page size; for example, llx −10 and lly −20 add 10 to x and subtract 20
                    // from y after the flip.
                    if (fx != 0 || fy != 0)
                    {
                        float x = recf.GetX();
                        float y = recf.GetY();
                        recf.SetX(x - fx);
                        recf.SetY(fy + y);
                    }
                }
            }
            else if (Page != null)
                recf.SetY(Page.GetSize().GetHeight() - (recf.GetY() + recf.GetHeight()));
            else
                recf.SetY(recf.GetY() + recf.GetHeight());

            // With no box entry, y is flipped about the page height; with no page at all, y is
            // only increased by the height.
            return recf;
        }
        // Inverts the getter: x offsets are added back, and the flip y' = top − (y + h) is
        // reapplied because it is its own inverse; for example, x 40, y 680, height 20 with box
        // [10 0 612 800] stores x 50, y 100.
        set
        {
            Rect bounds = value;
            // An empty rectangle is rejected with NullReferenceException instead of being stored.
            if (bounds == Rect.Empty)
            {
                throw new NullReferenceException(StringLookup.Get(-1029582325));
            }
            // This height is used for the flip when there is no box entry, and again for the upper
            // y in the stored array.
            float height = Page != null ? Page.GetSize().GetHeight() : 0;
            if (Page != null && Page.GetDictionary().ContainsKey(StringLookup.Get(-1029332491)))
            {
                ValueList ar = null;
                if (Page.GetDictionary().Get(StringLookup.Get(-1029332491)) is ValueList)
                    ar = Page.GetDictionary().Get(StringLookup.Get(-1029332491)) as ValueList;
                else
                    ar = (Page.GetDictionary().Get(StringLookup.Get(-1029332491)) as ItemWrapper).GetBaseDataObject() as ValueList;

                NumericValue llx = PdfReader.Dereference(ar[0]) as NumericValue, lly = PdfReader.Dereference(ar[1]) as NumericValue, urx = PdfReader.Dereference(ar[2]) as NumericValue, ury = PdfReader.Dereference(ar[3]) as NumericValue;
                if (llx.GetFloat() != 0 || lly.GetFloat() != 0 || Page.GetSize().GetWidth() == urx.GetFloat() || Page.GetSize().GetHeight() == ury.GetFloat())
                {
                    bounds.SetX(bounds.GetX() + llx.GetFloat());
                    bounds.SetY(ury.GetFloat() - (bounds.GetY() + bounds.GetHeight()));
                }
                else
                    bounds.SetY(Page.GetSize().GetHeight() - (bounds.GetY() + bounds.GetHeight()));
            }
            else if (Page != null && Page.GetDictionary().ContainsKey(StringLookup.Get(-1029332593)))
            {
                ValueList ar = null;
                if (PdfReader.Dereference(Page.GetDictionary().Get(StringLookup.Get(-1029332593))) is ValueList)
                    ar = PdfReader.Dereference(Page.GetDictionary().Get(StringLookup.Get(-1029332593))) as ValueList;

                NumericValue llx = PdfReader.Dereference(ar[0]) as NumericValue, lly = PdfReader.Dereference(ar[1]) as NumericValue, urx = PdfReader.Dereference(ar[2]) as NumericValue, ury = PdfReader.Dereference(ar[3]) as NumericValue;
                // Same condition as the getter's second-box branch: positive offsets or a size
                // match convert against the box's top.
                if (llx.GetFloat() > 0 || lly.GetFloat() > 0 || Page.GetSize().GetWidth() == urx.GetFloat() || Page.GetSize().GetHeight() == ury.GetFloat())
                {
                    bounds.SetX(bounds.GetX() + llx.GetFloat());
                    bounds.SetY(ury.GetFloat() - (bounds.GetY() + bounds.GetHeight()));
                }
                else
                {
                    bounds.SetX(bounds.GetX() + llx.GetFloat());
                    bounds.SetY(Page.GetSize().GetHeight() - (bounds.GetY() - lly.GetFloat() + bounds.GetHeight()));
                }
            }
            else if (Page != null)
                bounds.SetY(height - (bounds.GetY() + bounds.GetHeight()));
            else
                bounds.SetY(bounds.GetY() - bounds.GetHeight());

            // The fourth value reduces to y + height, so the array is [x, y, x + width, y +
            // height]; with the example above it is [50, 100, 50 + width, 120].
            NodeValue[] args = new NumericValue[] { new NumericValue(bounds.GetX()), new NumericValue(bounds.GetY()), new NumericValue(bounds.GetX() + bounds.GetWidth()), new NumericValue(height - (height - (bounds.GetY() + bounds.GetHeight()))) };

            // The array goes to the merged dictionary when that dictionary already holds the
            // rectangle key, and otherwise to the widget dictionary.
            PropertyBag kids = GetMergedDictionary();
            if (!kids.ContainsKey(StringLookup.Get(-1029347113)))
                kids = GetWidgetDictionary(GetMergedDictionary(), GetReader());

            kids.Set(StringLookup.Get(-1029347113), args);
            MarkChanged(StringLookup.Get(-1029649661));
            SetDirtyFlag(true);
        }

    }

    /// <summary>
    /// Round-trips through Bounds, so the current size is read through the getter's conversion and
    /// the new point goes through the setter's conversion.
    /// </summary>
    public FloatPoint Location
    {
        get
        {
            return this.Bounds.GetLocation();
        }
        set
        {
            Bounds = new Rect(value, Bounds.GetSize());
            MarkChanged(StringLookup.Get(-1029595388));
        }
    }

    /// <summary>
    /// Gets/sets the widget size.
    /// </summary>
    public AssetIndex Size
    {
        get
        {
            return this.Bounds.GetSize();
        }
        set
        {
            Bounds = new Rect(Bounds.GetLocation(), value);
            MarkChanged(StringLookup.Get(-1029323148));
        }
    }

    public BorderLineStyle BorderStyle
    {
        get
        {
            return this.GetBorderStyle();
        }
        set
        {
            SetBorderStyle(value);
            // UpdateWidget runs after SetBorderStyle, so it sees the new style.
            this.UpdateWidget();
            StyleDirty = true;
            MarkChanged(StringLookup.Get(-1029603109));

        }
    }

    /// <summary>
    /// Falls back to transparent when the widget dictionary lacks the nested entry or its colour
    /// entry, or when that colour entry is not an array.
    /// </summary>
    public ColorValue BorderColor
    {
        get
        {
            PropertyBag apDic = GetWidgetDictionary(GetMergedDictionary(), GetReader());
            ColorValue returnValue = new ColorValue(NodeKey.Transparent());

            if (apDic.ContainsKey(StringLookup.Get(-1029333725)))
            {
                // The nested entry may be indirect, so it is resolved before its colour array is
                // read.
                PropertyBag NDic = PdfReader.Resolve(apDic.Get(StringLookup.Get(-1029333725))) as PropertyBag;
                ValueList ar;
                if (NDic.ContainsKey(StringLookup.Get(-1029666697)))
                {
                    ar = NDic.Get(StringLookup.Get(-1029666697)) as ValueList;
                    if (ar != null)
                        returnValue = GetPdfColor(ar);
                }
            }
            return returnValue;
        }
        // Marks the whole form modified and updates both the cached widget style and the
        // dictionary before Refresh(true) is called.
        set
        {
            ((PdfFormFieldBase)this).Form.SetModified(true);
            widgetStyle.WidgetAppearance.Apply(value);
            SetBorderColor(value);
            Refresh(true);
            StyleDirty = true;
            MarkChanged(StringLookup.Get(-1029602494));
        }
    }

    public float BorderWidth
    {
        get
        {
            return this.GetBorderWidth();
        }
        set
        {
            // The width is kept both in the cached style and in the dictionary; unlike the colour
            // setter, no refresh follows.
            widgetStyle.WidgetBorder.SetWidth(value);
            this.SetBorderWidth(value);
            StyleDirty = true;
            MarkChanged(StringLookup.Get(-1029603159));
        }
    }

    /// <summary>
    /// Gets/sets the default appearance of the widget.
    /// </summary>
    public FontBase Font
    {
        get
        {
            ValueList kids = null;
            // The cached font is reused when there is no kids entry or at most one kid; with
            // several kids only a font cached for DefaultIndex is reused, and otherwise the
            // appearance string is parsed again.
            if (CurrentFont != null)
            {
                if (GetMergedDictionary().ContainsKey(StringLookup.Get(-1029351516)))
                {
                    kids = PdfReader.Dereference(GetMergedDictionary().Get(StringLookup.Get(-1029351516))) as ValueList;
                    if (kids != null && kids.GetCount() <= 1)
                        return CurrentFont;
                    if (fontsByIndex.ContainsKey(DefaultIndex))
                        return fontsByIndex[DefaultIndex];
                }
                else
                    return CurrentFont;
            }

            EncodedText appDit = null;
            FontBase wa = null;
            // Starts from the document's default font, which is kept when no appearance string is
            // found.
            wa = GeneratedPdfDocument.GetDefaultFont();
            PropertyBag asd = GetWidgetDictionary(GetMergedDictionary(), GetReader());
            if (asd != null)
            {
                // The appearance string is taken from the widget dictionary, falling back to the
                // merged dictionary when the widget copy does not resolve to text.
                if (asd.ContainsKey(StringLookup.Get(-1029333718)) || GetMergedDictionary().ContainsKey(StringLookup.Get(-1029333718)))
                {
                    appDit = PdfReader.Resolve(asd.Get(StringLookup.Get(-1029333718))) as EncodedText;
                    if (appDit == null)
                        appDit = PdfReader.Resolve(GetMergedDictionary().Get(StringLookup.Get(-1029333718))) as EncodedText;

                    bool isNotImported = false;
                    string oldFont = null;
                    if (appDit != null)
                    {
                        wa = GetFontData(appDit.GetText(), out isNotImported, out oldFont);
                        // When GetFontData reports an imported font together with an old name,
                        // that name is replaced in the appearance text by a fixed name and written
                        // back, so reading Font can modify the widget dictionary.
                        if (!isNotImported && oldFont != null)
                        {
                            string newFont = StringLookup.Get(-1029575032);
                            asd.Put(StringLookup.Get(-1029333718), new EncodedText(appDit.GetText().Replace(oldFont, newFont)));
                        }
                    }
                }
            }
            CurrentFont = wa;

            // kids is set only when the getter began with a cached font, so a first read never
            // fills the per-index cache.
            if (CurrentFont != null && kids != null && kids.GetCount() > 1)
                fontsByIndex[DefaultIndex] = CurrentFont;

            EmbeddedFont embeddedFont = CurrentFont as EmbeddedFont;
            // Load receives the reader's document, or null when there is no reader.
            EmbeddedFont.Load(ref embeddedFont, GetReader()?.GetDocument(), null);

            return wa;
        }
        set
        {
            // Null throws, and assigning the same instance again does nothing and raises no
            // notification.
            if (value == null)
            {
                throw new NullReferenceException(StringLookup.Get(-1029361692));
            }

            if (!ReferenceEquals(CurrentFont, value))
            {
                CurrentFont = value;

                if (((PdfFormFieldBase)this).Form != null)
                    ((PdfFormFieldBase)this).Form.SetModified(true);

                // The appearance text is built in this order: the font's appearance data, the
                // border data, then the name the form's font registry assigns, which is omitted
                // when there is no form.
                DefaultAppearance DA = new DefaultAppearance();
                DA.Append(CurrentFont.GetAppearanceData());
                DA.Append(this.GetBorderData());
                if (((PdfFormFieldBase)this).Form != null)
                {
                    NormalizedString fontName = ((PdfFormFieldBase)this).Form.GetFontRegistry().AddFont(CurrentFont);
                    DA.Append(fontName.GetText());
                }
                FontDirty = true;
                PropertyBag checkBox = null;
                LoadedPdfDocument document = GetReader().GetDocument() as LoadedPdfDocument;
                // On a writable LoadedPdfDocument with a kids entry, every kid dictionary that has an
                // appearance string, or whose parent has one, receives the new text and caches the
                // font at its index; otherwise only the widget dictionary is updated, under the
                // same condition.
                if (document != null && !document.IsReadOnly() && GetMergedDictionary().ContainsKey(StringLookup.Get(-1029351516)))
                {
                    ValueList kids = PdfReader.Dereference(GetMergedDictionary().Get(StringLookup.Get(-1029351516))) as ValueList;
                    for (int i = 0; i < kids.GetCount(); i++)
                    {
                        // Kids are read as indirect wrappers, and a kid whose base object is not a
                        // dictionary is skipped.
                        checkBox = (kids[i] as ItemWrapper).GetBaseDataObject() as PropertyBag;
                        if (checkBox != null)
                        {
                            if (GetMergedDictionary().ContainsKey(StringLookup.Get(-1029333718)) || checkBox.ContainsKey(StringLookup.Get(-1029333718)))
                            {
                                checkBox.Set(StringLookup.Get(-1029333718), new EncodedText(DA.ToString()));
                                if (GetMergedDictionary().ContainsKey(StringLookup.Get(-1029333718)))
                                    GetMergedDictionary().Set(StringLookup.Get(-1029333718), new EncodedText(DA.ToString()));
                                fontsByIndex[i] = CurrentFont;
                            }
                        }
                    }
                }
                else
                {
                    PropertyBag asd = GetWidgetDictionary(GetMergedDictionary(), GetReader());
                    if (asd != null)
                    {
                        if (GetMergedDictionary().ContainsKey(StringLookup.Get(-1029333718)) || asd.ContainsKey(StringLookup.Get(-1029333718)))
                        {
                            asd.Set(StringLookup.Get(-1029333718), new EncodedText(DA.ToString()));
                            if (GetMergedDictionary().ContainsKey(StringLookup.Get(-1029333718)))
                                GetMergedDictionary().Set(StringLookup.Get(-1029333718), new EncodedText(DA.ToString()));
                        }
                    }
                }

                MarkChanged(StringLookup.Get(-1029361692));
            }
        }
    }

    public int DefaultIndex
    {
        get
        {
            return GetDefaultValue();
        }
        set
        {
            // Zero is allowed; only negative indexes throw.
            if (value < 0)
            {
                throw new IndexOutOfRangeException(StringLookup.Get(-1029578919));
            }
            SetDefaultValue(value);
            MarkChanged(StringLookup.Get(-1029574988));
        }
    }

    public bool Visible
    {
        get
        {
            return GetVisibility();
        }
    }

    public FlagVisibility Visibility
    {
        get
        {
            visibility = GetFormFieldVisibility();
            return visibility;
        }
        set
        {
            // The field is assigned before SetFormFieldVisibility, which takes no argument.
            visibility = value;
            SetFormFieldVisibility();
            MarkChanged(StringLookup.Get(-1029579927));
        }
    }

    public int RotationAngle
    {
        get
        {
            return GetRotationAngle();
        }
        // Snaps to a quarter turn: values of 360 or more are reduced mod 360, then under 45 gives
        // 0, 45–134 gives 90, 135–224 gives 180, 225–314 gives 270 and 315–359 give 0. For
        // example, 400 → 40 → 0, 100 → 90, 330 → 0, and any negative value becomes 0.
        set
        {
            Rotation = value;
            int fullAngle = 360;
            if (Rotation >= fullAngle)
                Rotation = Rotation % fullAngle;

            if (Rotation < 45)
                Rotation = 0;
            else if (Rotation >= 45 && Rotation < 135)
                Rotation = 90;
            else if (Rotation >= 135 && Rotation < 225)
                Rotation = 180;
            else if (Rotation >= 225 && Rotation < 315)
                Rotation = 270;
            else if (Rotation >= 315)
                Rotation = 0;

            int rotation = Rotation;
            ((PdfFormFieldBase)this).Form.SetModified(true);
            // The snapped value goes to the cached style and the dictionary, and RotationDirty is
            // set last, after the change notification.
            widgetStyle.WidgetAppearance.Apply(rotation);
            SetRotationAngle(rotation);
            MarkChanged(StringLookup.Get(-1029579744));
            RotationDirty = true;
        }
    }
    /// <summary>
    /// Value snapshot of a widget's layout settings, built either from a live widget or from a
    /// binding record.
    /// </summary>
    protected struct SavedState
    {
        public Rect SavedBounds;
        public ColorFill SavedLayout;
        public BorderLineStyle SavedBorderStyle;
        public float SavedBorderWidth;
        public BrushBase SavedPadding;
        public BrushBase SavedMargin;
        public BrushBase SavedInset;
        public FontBase SavedFont;
        public LayoutData SavedLayoutData;
        public int SavedRotation;
        /// <summary>
        /// Values are read through the public properties, so taking a snapshot can set BoundsDirty
        /// and, through Font, rewrite the appearance string.
        /// </summary>
        public SavedState(WidgetElement refill)
        {
            if (refill == null)
            {
                throw new ArgumentNullException(StringLookup.Get(-1029574859));
            }
            SavedBounds = refill.Bounds;
            SavedLayout = refill.GetLayout();
            SavedBorderStyle = refill.BorderStyle;
            SavedBorderWidth = refill.BorderWidth;
            SavedPadding = refill.GetPadding();
            SavedMargin = refill.GetMargin();
            SavedInset = refill.GetInset();
            SavedFont = refill.Font;
            SavedLayoutData = refill.GetLayoutData();
            SavedRotation = refill.RotationAngle;

            // On a rotated page the bounds are replaced by the rotated form of Bounds, computed
            // from the page size and rotation.
            if (refill.Page != null)
            {
                if (refill.Page.GetRotation() != RotateAngle.RotateAngle0)
                    SavedBounds = GetRotateRectangle(refill.Bounds, refill.Page.GetSize(), refill.Page.GetRotation());
            }
        }

        /// <summary>
        /// Rotation is read from the record's nested dictionary, resolved first when wrapped, and
        /// stays 0 if that entry or its numeric rotation value is absent.
        /// </summary>
        public SavedState(BindingRecord refill)
        {
            if (refill == null)
            {
                throw new ArgumentNullException(StringLookup.Get(-1029574850));
            }
            SavedBounds = refill.GetBounds();
            SavedLayout = refill.GetLayout();
            SavedBorderStyle = refill.GetBorderStyle();
            SavedBorderWidth = refill.GetBorderWidth();
            SavedPadding = refill.GetPadding();
            SavedMargin = refill.GetMargin();
            SavedInset = refill.GetInset();
            SavedFont = refill.GetFont();
            SavedLayoutData = refill.GetLayoutData();
            SavedRotation = 0;

            NormalizedString mkName = new NormalizedString(StringLookup.Get(-1029333725));
            if (refill.GetDictionary().ContainsKey(mkName))
            {
                PropertyBag mcDic = null;
                if (refill.GetDictionary().Get(StringLookup.Get(-1029333725)) is ItemWrapper)
                    mcDic = PdfReader.Dereference(refill.GetDictionary().Get(StringLookup.Get(-1029333725))) as PropertyBag;
                else
                    mcDic = refill.GetDictionary().Get(StringLookup.Get(-1029333725)) as PropertyBag;

                NormalizedString rotationName = new NormalizedString(StringLookup.Get(-1029426505));
                if (mcDic != null && mcDic.ContainsKey(rotationName))
                {
                    NumericValue temp = mcDic.GetItems()[new NormalizedString(StringLookup.Get(-1029426505))] as NumericValue;
                    if (temp != null)
                        SavedRotation = temp.GetInt();
                }
            }

            // Same rotated-page correction as the widget constructor, using the record's own
            // bounds and page.
            if (refill.GetPage() != null && refill.GetPage().GetRotation() != RotateAngle.RotateAngle0)
                SavedBounds = GetRotateRectangle(refill.GetBounds(), refill.GetPage().GetSize(), refill.GetPage().GetRotation());
        }
    }

    /// <summary>
    /// Whether the text is laid out with complex-script shaping; held in memory only, as PDF has
    /// no entry for it.
    /// </summary>
    private bool complexScript;

    internal bool GetComplexScript()
    {
        return complexScript;
    }

    internal void SetComplexScript(bool value)
    {
        complexScript = value;
    }

    /// <summary>
    /// Index of the kid widget shown as this field's state; see DefaultIndex.
    /// </summary>
    private int defaultIndex;

    /// <summary>
    /// A binding for one of the field's widgets: its position among the kids (-1 when it is not a
    /// kid) and its dictionary.
    /// </summary>
    internal override BindingRecord CreateRenderer(PropertyBag properties)
    {
        ValueList kids = GetKids();
        int position = -1;
        for (int i = 0; kids != null && i < kids.Count() && position < 0; i++)
            if (ReferenceEquals(PdfReader.Resolve(kids[i]), properties))
                position = i;
        return new BindingRecord(this, position, properties);
    }

    /// <summary>
    /// Puts the field back to its default value: /V becomes the (inherited) /DV, or is removed
    /// when there is none.
    /// </summary>
    internal override void ResetState()
    {
        NodeValue defaultValue = GetInheritedValue(GetFieldDictionary(), GetReader(), "DV", true);
        if (defaultValue != null)
            GetFieldDictionary().Set(StringLookup.Get(-1029429632), defaultValue);
        else
            GetFieldDictionary().Remove(StringLookup.Get(-1029429632));
        SetDirtyFlag(true);
    }

    /// <summary>
    /// The action the additional actions (/AA) of the widget, else of the merged field dictionary,
    /// hold for the trigger; while MouseUp is read, the widget's own action (/A), which runs on
    /// mouse up, stands in for a missing one. Null when there is none.
    /// </summary>
    internal ElementBase GetMergedAction(string trigger)
    {
        PropertyBag widget = GetWidgetDictionary(GetMergedDictionary(), GetReader());
        foreach (PropertyBag owner in new PropertyBag[] { widget, GetMergedDictionary() })
        {
            PropertyBag actions = PdfReader.Resolve(owner.Get(StringLookup.Get(-1029666617))) as PropertyBag;
            PropertyBag action = actions == null ? null : PdfReader.Resolve(actions.Get(trigger)) as PropertyBag;
            if (action == null && readingMouseUp)
                action = PdfReader.Resolve(owner.Get("A")) as PropertyBag;
            if (action != null)
                return new LoadedAction(action);
        }
        return null;
    }

    /// <summary>
    /// The widget's cached style, whose actions the event setters start the action list from.
    /// </summary>
    internal WidgetStyle GetOwnerDocument()
    {
        return widgetStyle;
    }

    /// <summary>
    /// The stored rectangle (/Rect) of the field, else of its widget, with the corners in order;
    /// Rect.Empty when neither has one.
    /// </summary>
    internal Rect GetRectangle(PropertyBag field, PdfReader reader)
    {
        ValueList box = PdfReader.Resolve(field.Get(StringLookup.Get(-1029347113))) as ValueList;
        if (box == null)
            box = PdfReader.Resolve(GetWidgetDictionary(field, reader).Get(StringLookup.Get(-1029347113))) as ValueList;
        return box != null && box.Count() > 3 ? box.ToRect() : Rect.Empty;
    }

    internal BorderLineStyle GetBorderStyle()
    {
        return ReadBorderStyle(GetWidgetDictionary(GetMergedDictionary(), GetReader()));
    }

    /// <summary>
    /// Stores the style as the name /BS /S of the widget: S, D, B, I or U (Dot is written as
    /// dashed).
    /// </summary>
    internal void SetBorderStyle(BorderLineStyle style)
    {
        GetBorderDictionary().SetValue("S", "SDBIUD"[(int)style].ToString());
        ((PdfFormFieldBase)this).Form?.SetModified(true);
    }

    /// <summary>
    /// Copies the stored border style and width into the cached style and has the appearance
    /// rebuilt.
    /// </summary>
    internal void UpdateWidget()
    {
        widgetStyle.WidgetBorder.SetStyle(GetBorderStyle());
        widgetStyle.WidgetBorder.SetWidth(GetBorderWidth());
        Refresh(true);
    }

    /// <summary>
    /// After a change of the look, the form asks viewers to rebuild the appearances
    /// (/NeedAppearances) and the field is marked changed.
    /// </summary>
    internal void Refresh(bool appearanceChanged)
    {
        if (!appearanceChanged)
            return;
        ((PdfFormFieldBase)this).Form?.SetNeedAppearances(true);
        SetDirtyFlag(true);
    }

    /// <summary>
    /// The colour of a PDF colour array: no items is transparent, one a gray level, three RGB and
    /// four CMYK components.
    /// </summary>
    internal static ColorValue GetPdfColor(ValueList array)
    {
        float[] components = new float[array.Count()];
        for (int i = 0; i < components.Length; i++)
        {
            NumericValue number = PdfReader.Resolve(array[i]) as NumericValue;
            components[i] = number == null ? 0f : number.ToSingle();
        }
        return ToColor(components);
    }

    private static ColorValue ToColor(float[] c)
    {
        switch (c == null ? 0 : c.Length)
        {
            case 1:
                return new ColorValue(c[0]);
            case 3:
                return new ColorValue((byte)Math.Round(c[0] * 255f), (byte)Math.Round(c[1] * 255f), (byte)Math.Round(c[2] * 255f));
            case 4:
                return new ColorValue(c[0], c[1], c[2], c[3]);
            default:
                return new ColorValue(NodeKey.Transparent());
        }
    }

    /// <summary>
    /// Stores the border colour (/MK /BC) as RGB components.
    /// </summary>
    internal void SetBorderColor(ColorValue color)
    {
        GetCharacteristics().Set(StringLookup.Get(-1029666697), color.ToPdfArray());
    }

    internal float GetBorderWidth()
    {
        return ReadBorderWidth(GetWidgetDictionary(GetMergedDictionary(), GetReader()));
    }

    /// <summary>
    /// Stores the width as /BS /W of the widget.
    /// </summary>
    internal void SetBorderWidth(float width)
    {
        GetBorderDictionary().Set("W", new NumericValue(width));
        ((PdfFormFieldBase)this).Form?.SetModified(true);
    }

    /// <summary>
    /// The font a default-appearance string ("/Name size Tf ...") sets. A name the form's default
    /// resources (/DR /Font) hold gives the standard font its /BaseFont names (family, bold,
    /// italic) and sets isNotImported; any other name gives Helvetica and is returned as oldFont,
    /// for the caller to rename in the string.
    /// </summary>
    internal FontBase GetFontData(string appearance, out bool isNotImported, out string oldFont)
    {
        string[] tokens = appearance.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        int tf = Array.LastIndexOf(tokens, "Tf");
        string name = tf >= 2 ? tokens[tf - 2].TrimStart('/') : null;
        float size = tf >= 1 ? ReadNumber(tokens[tf - 1]) : 0f;
        Session form = Form;
        PropertyBag resources = form == null ? null : PdfReader.Resolve(form.GetDictionary().Get("DR")) as PropertyBag;
        PropertyBag fonts = resources == null ? null : PdfReader.Resolve(resources.Get("Font")) as PropertyBag;
        PropertyBag font = fonts == null || name == null ? null : PdfReader.Resolve(fonts.Get(name)) as PropertyBag;
        NormalizedString baseFont = font == null ? null : PdfReader.Resolve(font.Get("BaseFont")) as NormalizedString;
        isNotImported = baseFont != null;
        oldFont = isNotImported ? null : name;
        string family = baseFont == null ? string.Empty : baseFont.GetText();
        FontStyleFlags style = (family.Contains("Bold") ? FontStyleFlags.Bold : FontStyleFlags.Regular) | (family.Contains("Italic") || family.Contains("Oblique") ? FontStyleFlags.Italic : FontStyleFlags.Regular);
        FontFamilyName standard = family.StartsWith("Courier") ? FontFamilyName.Courier : family.StartsWith("Times") ? FontFamilyName.TimesRoman : family.StartsWith("Symbol") ? FontFamilyName.Symbol : family.StartsWith("ZapfDingbats") ? FontFamilyName.ZapfDingbats : FontFamilyName.Helvetica;
        return new TextLayoutEngine(standard, size, style);
    }

    /// <summary>
    /// The text colour the default-appearance string (/DA) sets.
    /// </summary>
    internal ColorValue GetBorderData()
    {
        return GetTextColor();
    }

    internal int GetDefaultValue()
    {
        return defaultIndex;
    }

    internal void SetDefaultValue(int index)
    {
        defaultIndex = index;
    }

    /// <summary>
    /// False when the widget's annotation flags (/F) hold Hidden.
    /// </summary>
    internal bool GetVisibility()
    {
        return (GetAnnotationFlags() & AnnotationFlag.Hidden) == 0;
    }

    /// <summary>
    /// The Hidden and Print annotation flags as a visibility: shown and printed, hidden, shown but
    /// not printed, or hidden but printed.
    /// </summary>
    internal FlagVisibility GetFormFieldVisibility()
    {
        AnnotationFlag flags = GetAnnotationFlags();
        bool hidden = (flags & AnnotationFlag.Hidden) != 0, print = (flags & AnnotationFlag.Print) != 0;
        return hidden ? (print ? FlagVisibility.HiddenPrintable : FlagVisibility.Hidden) : (print ? FlagVisibility.Visible : FlagVisibility.VisibleNotPrintable);
    }

    /// <summary>
    /// Writes the visibility last assigned to Visibility into the Hidden and Print flags of the
    /// widget, keeping its other flags.
    /// </summary>
    internal void SetFormFieldVisibility()
    {
        AnnotationFlag flags = GetAnnotationFlags() & ~(AnnotationFlag.Hidden | AnnotationFlag.Print);
        if (visibility == FlagVisibility.Hidden || visibility == FlagVisibility.HiddenPrintable)
            flags |= AnnotationFlag.Hidden;
        if (visibility == FlagVisibility.Visible || visibility == FlagVisibility.HiddenPrintable)
            flags |= AnnotationFlag.Print;
        GetWidgetDictionary(GetMergedDictionary(), GetReader()).SetValue(StringLookup.Get(-1029438104), (int)flags);
        IsHidden = (flags & AnnotationFlag.Hidden) != 0;
        VisibleDirty = true;
    }

    private AnnotationFlag GetAnnotationFlags()
    {
        NumericValue flags = PdfReader.Resolve(GetWidgetDictionary(GetMergedDictionary(), GetReader()).Get(StringLookup.Get(-1029438104))) as NumericValue;
        return flags == null ? 0 : (AnnotationFlag)flags.ToInt32();
    }

    /// <summary>
    /// The rotation of the widget's appearance (/MK /R); 0 when absent.
    /// </summary>
    internal int GetRotationAngle()
    {
        PropertyBag characteristics = PdfReader.Resolve(GetWidgetDictionary(GetMergedDictionary(), GetReader()).Get(StringLookup.Get(-1029333725))) as PropertyBag;
        NumericValue angle = characteristics == null ? null : PdfReader.Resolve(characteristics.Get(StringLookup.Get(-1029426505))) as NumericValue;
        return angle == null ? 0 : angle.ToInt32();
    }

    internal void SetRotationAngle(int angle)
    {
        GetCharacteristics().SetValue(StringLookup.Get(-1029426505), angle);
    }

    /// <summary>
    /// The pen the border is drawn with: the border colour and width.
    /// </summary>
    internal ColorFill GetLayout()
    {
        colorFill = new ColorFill(BorderColor, GetBorderWidth());
        return colorFill;
    }

    /// <summary>
    /// The character and word spacing the default-appearance string sets.
    /// </summary>
    internal LayoutData GetLayoutData()
    {
        return ReadLayoutData(GetWidgetDictionary(GetMergedDictionary(), GetReader()));
    }

    /// <summary>
    /// The bounds as they show on a page turned by the rotation (clockwise), within a page of the
    /// given unturned size.
    /// </summary>
    internal static Rect GetRotateRectangle(Rect bounds, AssetIndex pageSize, RotateAngle rotation)
    {
        float x = bounds.GetX(), y = bounds.GetY(), width = bounds.GetWidth(), height = bounds.GetHeight();
        switch (rotation)
        {
            case RotateAngle.RotateAngle90:
                return new Rect(pageSize.GetHeight() - y - height, x, height, width);
            case RotateAngle.RotateAngle180:
                return new Rect(pageSize.GetWidth() - x - width, pageSize.GetHeight() - y - height, width, height);
            case RotateAngle.RotateAngle270:
                return new Rect(y, pageSize.GetWidth() - x - width, height, width);
            default:
                return bounds;
        }
    }

    /// <summary>
    /// Marks the appearance to be rebuilt (StyleDirty).
    /// </summary>
    internal void SetStyleDirty(bool changed)
    {
        StyleDirty = changed;
    }

    /// <summary>
    /// The background (/MK /BG), border (/MK /BC) and text (/DA) colours as brushes.
    /// </summary>
    internal BrushBase GetPadding()
    {
        return new SolidColorBrush(GetBackgroundColor());
    }

    internal BrushBase GetMargin()
    {
        return new SolidColorBrush(ReadCharacteristicColor(GetWidgetDictionary(GetMergedDictionary(), GetReader()), StringLookup.Get(-1029666697)));
    }

    internal BrushBase GetInset()
    {
        return new SolidColorBrush(GetTextColor());
    }

    /// <summary>
    /// The background colour (/MK /BG); transparent when absent.
    /// </summary>
    internal ColorValue GetBackgroundColor()
    {
        return ReadCharacteristicColor(GetWidgetDictionary(GetMergedDictionary(), GetReader()), "BG");
    }

    internal void SetBackgroundColor(ColorValue color)
    {
        GetCharacteristics().Set("BG", color.ToPdfArray());
        widgetStyle.WidgetAppearance.SetBackColor(color);
    }

    /// <summary>
    /// The text colour the default-appearance string (/DA) sets; black when it sets none.
    /// </summary>
    internal ColorValue GetTextColor()
    {
        EncodedText appearance = PdfReader.Resolve(GetWidgetDictionary(GetMergedDictionary(), GetReader()).GetInherited(GetReader(), StringLookup.Get(-1029333718), StringLookup.Get(-1029362053))) as EncodedText;
        float[] color = appearance == null ? null : ReadOperands(appearance.GetText(), "rg", 3) ?? ReadOperands(appearance.GetText(), "k", 4) ?? ReadOperands(appearance.GetText(), "g", 1);
        return color == null ? new ColorValue(0, 0, 0) : ToColor(color);
    }

    /// <summary>
    /// Rewrites the default-appearance string of the widget with the colour, keeping its font.
    /// </summary>
    internal void SetTextColor(ColorValue color)
    {
        DefaultAppearance appearance = new DefaultAppearance();
        FontBase font = Font;
        EncodedText current = PdfReader.Resolve(GetWidgetDictionary(GetMergedDictionary(), GetReader()).GetInherited(GetReader(), StringLookup.Get(-1029333718), StringLookup.Get(-1029362053))) as EncodedText;
        string[] tokens = current == null ? new string[0] : current.GetText().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        int tf = Array.LastIndexOf(tokens, "Tf");
        appearance.Append(tf >= 2 ? tokens[tf - 2].TrimStart('/') : font.GetName());
        appearance.Append(font.GetSize());
        appearance.Append(color);
        GetWidgetDictionary(GetMergedDictionary(), GetReader()).Set(StringLookup.Get(-1029333718), new EncodedText(appearance.ToString()));
    }

    /// <summary>
    /// The appearance characteristics (/MK) of the widget, added when it has none.
    /// </summary>
    internal PropertyBag GetCharacteristics()
    {
        return FontRegistry.GetOrAdd(GetWidgetDictionary(GetMergedDictionary(), GetReader()), StringLookup.Get(-1029333725));
    }

    /// <summary>
    /// The border style dictionary (/BS) of the widget, added when it has none.
    /// </summary>
    private PropertyBag GetBorderDictionary()
    {
        return FontRegistry.GetOrAdd(GetWidgetDictionary(GetMergedDictionary(), GetReader()), StringLookup.Get(-1029601496));
    }

    /// <summary>
    /// The border style of a widget dictionary (/BS /S); solid when absent.
    /// </summary>
    internal static BorderLineStyle ReadBorderStyle(PropertyBag widget)
    {
        PropertyBag border = PdfReader.Resolve(widget.Get(StringLookup.Get(-1029601496))) as PropertyBag;
        NormalizedString style = border == null ? null : PdfReader.Resolve(border.Get("S")) as NormalizedString;
        int index = style == null || style.GetText().Length != 1 ? -1 : "SDBIU".IndexOf(style.GetText());
        return index < 0 ? BorderLineStyle.Solid : (BorderLineStyle)index;
    }

    /// <summary>
    /// The border width of a widget dictionary (/BS /W); 1 when absent.
    /// </summary>
    internal static float ReadBorderWidth(PropertyBag widget)
    {
        PropertyBag border = PdfReader.Resolve(widget.Get(StringLookup.Get(-1029601496))) as PropertyBag;
        NumericValue width = border == null ? null : PdfReader.Resolve(border.Get("W")) as NumericValue;
        return width == null ? 1f : width.ToSingle();
    }

    /// <summary>
    /// A colour entry of a widget's appearance characteristics (/MK); transparent when absent.
    /// </summary>
    internal static ColorValue ReadCharacteristicColor(PropertyBag widget, string key)
    {
        PropertyBag characteristics = PdfReader.Resolve(widget.Get(StringLookup.Get(-1029333725))) as PropertyBag;
        ValueList color = characteristics == null ? null : PdfReader.Resolve(characteristics.Get(key)) as ValueList;
        return color == null ? new ColorValue(NodeKey.Transparent()) : GetPdfColor(color);
    }

    /// <summary>
    /// The character (Tc) and word (Tw) spacing of a widget's default-appearance string.
    /// </summary>
    internal static LayoutData ReadLayoutData(PropertyBag widget)
    {
        LayoutData layout = new LayoutData();
        EncodedText appearance = PdfReader.Resolve(widget.Get(StringLookup.Get(-1029333718))) as EncodedText;
        float[] characterSpacing = appearance == null ? null : ReadOperands(appearance.GetText(), "Tc", 1);
        float[] wordSpacing = appearance == null ? null : ReadOperands(appearance.GetText(), "Tw", 1);
        layout.CharacterSpacing = characterSpacing == null ? 0f : characterSpacing[0];
        layout.WordSpacing = wordSpacing == null ? 0f : wordSpacing[0];
        return layout;
    }

    /// <summary>
    /// The count numbers in front of the last use of the operator in a content string; null when
    /// it is not used.
    /// </summary>
    private static float[] ReadOperands(string content, string op, int count)
    {
        string[] tokens = content.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        int at = Array.LastIndexOf(tokens, op);
        if (at < count)
            return null;
        float[] operands = new float[count];
        for (int i = 0; i < count; i++)
            operands[i] = ReadNumber(tokens[at - count + i]);
        return operands;
    }

    private static float ReadNumber(string token)
    {
        float number;
        return float.TryParse(token, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0f;
    }
}
