/*
 * Pairs a widget element with an index and a property bag, all passed to the constructor: one
 * widget (kid) of a form field, its position among the kids and its dictionary. The getters read
 * the widget's own look from that dictionary.
 */
using System;

internal class BindingRecord
{
    internal BindingRecord(WidgetElement c, int x, PropertyBag @as)
    {
        this.Target = c;
        this.Index = x;
        this.properties = @as;
    }
    internal WidgetElement Target;
    internal int Index;
    private PropertyBag properties;
    private DocumentRenderer renderer;

    internal PropertyBag GetDictionary()
    {
        return properties;
    }

    /// <summary>
    /// The page the widget sits on (its /P), else the field's page.
    /// </summary>
    internal DocumentRenderer GetPage()
    {
        if (renderer == null)
            renderer = Target.ResolvePage(properties) ?? Target.Page;
        return renderer;
    }

    /// <summary>
    /// The widget's rectangle, with y counted from the top of its page when it has one.
    /// </summary>
    internal Rect GetBounds()
    {
        ValueList box = PdfReader.Resolve(properties.Get(StringLookup.Get(-1029347113))) as ValueList;
        Rect bounds = box != null && box.Count() > 3 ? box.ToRect() : Rect.Empty;
        if (GetPage() != null)
            bounds.SetY(GetPage().GetSize().GetHeight() - (bounds.GetY() + bounds.GetHeight()));
        return bounds;
    }

    /// <summary>
    /// The pen the widget's border is drawn with: its border colour (/MK /BC) and width.
    /// </summary>
    internal ColorFill GetLayout()
    {
        return new ColorFill(WidgetElement.ReadCharacteristicColor(properties, StringLookup.Get(-1029666697)), GetBorderWidth());
    }

    internal BorderLineStyle GetBorderStyle()
    {
        return WidgetElement.ReadBorderStyle(properties);
    }

    internal float GetBorderWidth()
    {
        return WidgetElement.ReadBorderWidth(properties);
    }

    /// <summary>
    /// The font the widget's own default-appearance string sets, else the field's font.
    /// </summary>
    internal FontBase GetFont()
    {
        EncodedText appearance = PdfReader.Resolve(properties.Get(StringLookup.Get(-1029333718))) as EncodedText;
        bool isNotImported;
        string oldFont;
        return appearance == null ? Target.Font : Target.GetFontData(appearance.GetText(), out isNotImported, out oldFont);
    }

    internal LayoutData GetLayoutData()
    {
        return WidgetElement.ReadLayoutData(properties);
    }

    /// <summary>
    /// The kid's background (/MK /BG) and border (/MK /BC) colours and the field's text colour as
    /// brushes.
    /// </summary>
    internal BrushBase GetPadding()
    {
        return new SolidColorBrush(WidgetElement.ReadCharacteristicColor(GetDictionary(), "BG"));
    }

    internal BrushBase GetMargin()
    {
        return new SolidColorBrush(WidgetElement.ReadCharacteristicColor(GetDictionary(), StringLookup.Get(-1029666697)));
    }

    internal BrushBase GetInset()
    {
        return new SolidColorBrush(Target.GetTextColor());
    }
}
