/*
 * Exposes a line annotation's PDF dictionary as typed properties. Each setter writes its entry
 * into GetDictionary() and then calls MarkModified with a key, and the getters read values back
 * through helper methods. The review and comment collections are created on first use and then
 * cached. The color field is shared by BackColor and InnerLineColor, so it holds whichever of the
 * two was set last.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed partial class LeaderLineAnnotation : MarkupAnnotation {
    private PdfReader reader;
    private ColorValue color;
    private BorderFormat border;
    private ValueList pointArray;
    private int[] linePoints;
    private float[] leaderValues;

    internal FontBase Styles;

    private Document document;

    private TextDecoder decoder;

    private bool hasCaption;

    private float opacity;
    private System.IO.MemoryStream contentStream;

    /// <summary>
    /// The base constructor runs first with the dictionary and reader; a null content string is
    /// then rejected before any field here is set.
    /// </summary>
    internal LeaderLineAnnotation(PropertyBag dictionary, PdfReader owner, Rect bounds, string content) : base(dictionary, owner) {
        if (content == null) {
            throw new ArgumentNullException(StringLookup.Get(-1029600936));
        }

        SetDictionary(dictionary);
        reader = owner;

        text = content;
    }

    /// <summary>
    /// Built once on first read from the current Page and dictionary; the true flag is the only
    /// difference from Comments.
    /// </summary>
    public ReviewCollection ReviewHistory {
        get {
            if (reviewHistoryCache == null) {
                reviewHistoryCache = new ReviewCollection(Page, GetDictionary(), true);
            }
            return reviewHistoryCache;
        }
    }

    public ReviewCollection Comments {
        get {
            if (commentsCache == null) {
                commentsCache = new ReviewCollection(Page, GetDictionary(), false);
            }
            return commentsCache;
        }
    }

    /// <summary>
    /// Writes the colour as three components scaled from 0–255 to 0–1; for example, RGB 255, 128, 0
    /// becomes 1, about 0.502 and 0. Alpha is not written.
    /// </summary>
    public ColorValue BackColor {
        get { return GetBackColor(); }
        set {
            ValueList components = new ValueList();
            color = value;

            components.Insert(0, new NumericValue(color.GetRed() / 255f));
            components.Insert(1, new NumericValue(color.GetGreen() / 255f));
            components.Insert(2, new NumericValue(color.GetBlue() / 255f));

            GetDictionary().Set(StringLookup.Get(-1029431809), components);
            MarkModified(StringLookup.Get(-1029600955));
        }
    }

    /// <summary>
    /// Replaces the first line-ending entry of an existing array and keeps any end entry; with no
    /// array, it starts one that holds only this entry.
    /// </summary>
    public LineEndingKind BeginLineStyle {
        get { return GetLineEnding(0); }
        set {
            ValueList endings = GetLineEndings();
            if (endings == null) {
                endings = new ValueList();
            } else {
                endings.RemoveAt(0);
            }

            endings.Insert(0, new NormalizedString(ParseLineEnding(value.ToString())));
            GetDictionary().Set(StringLookup.Get(-1029602951), endings);
            MarkModified(StringLookup.Get(-1029599285));
        }
    }

    public LabelPosition CaptionType {
        get { return GetCaptionPosition(); }
        set {
            GetDictionary().Set(StringLookup.Get(-1029599375), new NormalizedString(ParseCaptionPosition(value.ToString())));
            MarkModified(StringLookup.Get(-1029599469));
        }
    }

    /// <summary>
    /// Makes sure slot 0 exists (None when the array is new), drops an existing entry 1, then
    /// inserts the new value at 1; on a one-entry array this appends.
    /// </summary>
    public LineEndingKind EndLineStyle {
        get { return GetLineEnding(1); }
        set {
            ValueList endings = GetLineEndings();
            if (endings == null) {
                endings = new ValueList();
                endings.Insert(0, new NormalizedString(LineEndingKind.None.ToString()));
            } else if (endings.Count() > 1) {
                endings.RemoveAt(1);
            }

            endings.Insert(1, new NormalizedString(ParseLineEnding(value.ToString())));
            GetDictionary().Set(StringLookup.Get(-1029602951), endings);
            MarkModified(StringLookup.Get(-1029599234));
        }
    }

    /// <summary>
    /// A colour with zero alpha removes the entry instead of writing it, so a transparent colour
    /// leaves no interior colour in the dictionary.
    /// </summary>
    public ColorValue InnerLineColor {
        get { return GetInteriorColor(); }
        set {
            color = value;

            if (value.GetAlpha() != 0) {
                GetDictionary().Set(StringLookup.Get(-1029613248), value.ToPdfValue());
            } else if (GetDictionary().ContainsKey(StringLookup.Get(-1029613248))) {
                GetDictionary().Remove(StringLookup.Get(-1029613248));
            }

            MarkModified(StringLookup.Get(-1029600907));
        }
    }

    /// <summary>
    /// LeaderLine, LeaderExt and LeaderOffset each write an integer entry and mark their own key as
    /// modified.
    /// </summary>
    public int LeaderLine {
        get { return GetLeaderLine(); }
        set {
            GetDictionary().SetValue(StringLookup.Get(-1029436421), value);
            MarkModified(StringLookup.Get(-1029599307));
        }
    }

    public int LeaderExt {
        get { return GetLeaderExtension(); }
        set {
            GetDictionary().SetValue(StringLookup.Get(-1029599417), value);
            MarkModified(StringLookup.Get(-1029600920));
        }
    }

    public int LeaderOffset {
        get { return GetLeaderOffset(); }
        set {
            GetDictionary().SetValue(StringLookup.Get(-1029599497), value);
            MarkModified(StringLookup.Get(-1029599570));
        }
    }

    public BorderFormat LineBorder {
        get { return GetBorder(); }
        set {
            border = value;
            GetDictionary().SetValue(StringLookup.Get(-1029601496), border);
            MarkModified(StringLookup.Get(-1029601128));
        }
    }

    /// <summary>
    /// The getter refreshes the cached linePoints from the dictionary on every read.
    /// </summary>
    public int[] LinePoints {
        get { return linePoints = GetLinePoints(); }
        set {
            linePoints = value;
            pointArray = new ValueList(linePoints);
            // The code below reads indexes 0 to 3, so the setter expects at least four
            // coordinates.
            int[] adjusted = (int[])linePoints.Clone();

            ValueList box = null;
            box = GetPageBox(GetOwnerPage(), box);

            // When the owner page box has at least four numbers, the annotation is not flattened
            // and the box's lower-left corner is not at the origin, both points are shifted by
            // that corner, truncated to int. For example, a box of 10, 20, 600, 800 moves points
            // 100, 100, 200, 150 to 110, 120, 210, 170.
            if (box != null) {
                if (box.Count() > 3 && !Flatten) {
                    NumericValue left = box[0] as NumericValue;
                    NumericValue bottom = box[1] as NumericValue;
                    if (left != null && bottom != null) {
                        if (left.FloatValue() != 0f || bottom.FloatValue() != 0f) {
                            RectangleInset inset = new RectangleInset();
                            GetBounds();
                            float dx = left.FloatValue();
                            float dy = bottom.FloatValue();
                            adjusted[0] = adjusted[0] + (int)dx;
                            adjusted[1] = adjusted[1] + (int)dy;
                            adjusted[2] = adjusted[2] + (int)dx;
                            adjusted[3] = adjusted[3] + (int)dy;
                        }
                    }
                }
            }

            // The dictionary receives the shifted coordinates, not the page-relative ones.
            GetDictionary().Set(StringLookup.Get(-1029436472), new ValueList(adjusted));
            MarkModified(StringLookup.Get(-1029599436));
        }
    }

    public bool LineCaption {
        get { return GetLineCaption(); }
        set {
            GetDictionary().SetValue(StringLookup.Get(-1029599368), value);
            MarkModified(StringLookup.Get(-1029599357));
        }
    }

    /// <summary>
    /// The enum name itself is written as the intent value.
    /// </summary>
    public LineAnnotationKind LineIntent {
        get { return GetLineIntent(); }
        set {
            GetDictionary().Set(StringLookup.Get(-1029602675), value.ToString());
            MarkModified(StringLookup.Get(-1029599483));
        }
    }

    /// <summary>
    /// The line-ending array (/LE), or null.
    /// </summary>
    private ValueList GetLineEndings() {
        return PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029602951))) as ValueList;
    }

    /// <summary>
    /// The line ending at the index (0 begin, 1 end); None when absent or not a known name.
    /// </summary>
    private LineEndingKind GetLineEnding(int index) {
        ValueList endings = GetLineEndings();
        NormalizedString name = endings != null && index < endings.Count() ? PdfReader.Resolve(endings[index]) as NormalizedString : null;
        LineEndingKind kind;
        return name != null && Enum.TryParse(name.GetName(), out kind) ? kind : LineEndingKind.None;
    }

    /// <summary>
    /// The PDF name of the line ending with the member name; None for any other text.
    /// </summary>
    private static string ParseLineEnding(string name) {
        LineEndingKind kind;
        return (Enum.TryParse(name, out kind) ? kind : LineEndingKind.None).ToString();
    }

    /// <summary>
    /// The colour stored by BackColor (the one set last when there is none).
    /// </summary>
    private ColorValue GetBackColor() {
        return ReadColor(StringLookup.Get(-1029431809), color);
    }

    /// <summary>
    /// The colour stored by InnerLineColor (the one set last when there is none).
    /// </summary>
    private ColorValue GetInteriorColor() {
        return ReadColor(StringLookup.Get(-1029613248), color);
    }

    /// <summary>
    /// The caption position stored by CaptionType; Inline when absent or not a known name.
    /// </summary>
    private LabelPosition GetCaptionPosition() {
        NormalizedString name = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029599375))) as NormalizedString;
        LabelPosition position;
        return name != null && Enum.TryParse(name.GetName(), out position) ? position : LabelPosition.Inline;
    }

    /// <summary>
    /// The name of the caption position with the member name; Inline for any other text.
    /// </summary>
    private static string ParseCaptionPosition(string name) {
        LabelPosition position;
        return (Enum.TryParse(name, out position) ? position : LabelPosition.Inline).ToString();
    }

    private int GetLeaderLine() {
        return ReadInteger(StringLookup.Get(-1029436421));
    }

    private int GetLeaderExtension() {
        return ReadInteger(StringLookup.Get(-1029599417));
    }

    private int GetLeaderOffset() {
        return ReadInteger(StringLookup.Get(-1029599497));
    }

    /// <summary>
    /// The whole number under the key; 0 when there is none.
    /// </summary>
    private int ReadInteger(string key) {
        NumericValue number = PdfReader.Resolve(GetDictionary().Get(key)) as NumericValue;
        return number == null ? 0 : number.ToInt32();
    }

    /// <summary>
    /// The line's end points stored by LinePoints (the ones set last when there are none).
    /// </summary>
    private int[] GetLinePoints() {
        ValueList points = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029436472))) as ValueList;
        if (points == null) {
            return linePoints;
        }
        int[] result = new int[points.Count()];
        for (int i = 0; i < result.Length; i++) {
            NumericValue number = PdfReader.Resolve(points[i]) as NumericValue;
            result[i] = number == null ? 0 : number.ToInt32();
        }
        return result;
    }

    /// <summary>
    /// The media box of the page the annotation is on; the given box when it is on none or the
    /// page has no box.
    /// </summary>
    private static ValueList GetPageBox(PageSession page, ValueList box) {
        PropertyBag dictionary = page == null ? null : page.GetRoot();
        ValueList media = dictionary == null ? null : PdfReader.Resolve(dictionary.Get("MediaBox")) as ValueList;
        return media ?? box;
    }

    /// <summary>
    /// The annotation's rectangle (/Rect).
    /// </summary>
    private Rect GetBounds() {
        return ReadRect(GetDictionary(), reader);
    }

    private bool GetLineCaption() {
        BlobValue flag = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029599368))) as BlobValue;
        return flag != null && flag.GetValue();
    }

    /// <summary>
    /// The intent stored by LineIntent; LineArrow when absent or not a known name.
    /// </summary>
    private LineAnnotationKind GetLineIntent() {
        NormalizedString name = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029602675))) as NormalizedString;
        LineAnnotationKind kind;
        return name != null && Enum.TryParse(name.GetName(), out kind) ? kind : LineAnnotationKind.LineArrow;
    }
}
