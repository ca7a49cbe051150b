/*
 * Abstract base for an annotation widget. Its bounds, location, size, colours, border, highlight
 * mode and rotation are stored in a style object. Each setter writes into that object, calls
 * MarkBorderChanged or MarkBackColorChanged where needed, and then raises a property-changed
 * notification. The public constructor records the name and binds the renderer to the widget data.
 * The parameterless internal one leaves all of this unset.
 */
using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;

internal abstract partial class AnnotationWidget : PdfFormFieldBase
{
    public AnnotationWidget(DocumentRenderer c, string x) : base(c, x)
    {
        this.name = x;
        this.Bind(c, this.GetWidgetData());
    }
    internal AnnotationWidget()
    {
    }
    /// <summary>
    /// The widget's style, made on first use.
    /// </summary>
    internal WidgetStyle GetWidgetData()
    {
        if (this.style == null)
        {
            this.style = new WidgetStyle();
        }
        return this.style;
    }
    internal WidgetStyle GetAppearance()
    {
        return this.GetWidgetData();
    }
    /// <summary>
    /// The dictionary the widget's actions (/AA) are stored in: the field dictionary, which a new
    /// field shares with its one widget.
    /// </summary>
    internal PropertyBag GetActionHost()
    {
        return this.GetOwnDictionary();
    }
    public virtual Rect Bounds
    {
        get
        {
            return this.style.Bounds;
        }
        set
        {
            this.style.Bounds = value;
            this.RaisePropertyChanged(StringLookup.sfz(-1029649661));
        }
    }
    public int RotationAngle
    {
        get
        {
            // Reads the value held by the appearance, which is where the setter writes the snapped
            // angle.
            return this.style.WidgetAppearance.GetRotation();
        }
        set
        {
            // Values of 360 or more are first reduced modulo 360: 400 becomes 40, and 720 becomes
            // 0.
            this.rotationDegrees = value;
            int num = 360;
            if (this.rotationDegrees >= num)
            {
                this.rotationDegrees %= num;
            }
            // Snaps to the nearest quarter turn: 40 becomes 0, 100 becomes 90, 200 becomes 180,
            // 300 becomes 270, and 330 wraps to 0. A negative value is below 45, so it also
            // becomes 0.
            if (this.rotationDegrees < 45)
            {
                this.rotationDegrees = 0;
            }
            else
            {
                if (this.rotationDegrees >= 45 && this.rotationDegrees < 135)
                {
                    this.rotationDegrees = 90;
                }
                else
                {
                    if (this.rotationDegrees >= 135 && this.rotationDegrees < 225)
                    {
                        this.rotationDegrees = 180;
                    }
                    else
                    {
                        if (this.rotationDegrees >= 225 && this.rotationDegrees < 315)
                        {
                            this.rotationDegrees = 270;
                        }
                        else
                        {
                            this.rotationDegrees = 0;
                        }
                    }
                }
            }
            int num2 = this.rotationDegrees;
            // Only the snapped value reaches the appearance, so through this property it is always
            // 0, 90, 180 or 270.
            this.style.WidgetAppearance.Apply(num2);
            this.RaisePropertyChanged(StringLookup.sfz(-1029579744));
        }
    }
    public FloatPoint Location
    {
        get
        {
            return this.style.Location;
        }
        set
        {
            // The style's rectangle is moved here, keeping its size; Size resizes it with SetSize.
            this.style.SetLocation(value);
            this.RaisePropertyChanged(StringLookup.sfz(-1029595388));
        }
    }
    public AssetIndex Size
    {
        get
        {
            return this.style.Size;
        }
        set
        {
            this.style.SetSize(value);
            this.RaisePropertyChanged(StringLookup.sfz(-1029323148));
        }
    }
    public ColorValue BorderColor
    {
        get
        {
            return this.style.WidgetAppearance.GetBorderColor();
        }
        set
        {
            // Writes the colour into the appearance, then calls MarkBorderChanged before the
            // notification.
            this.style.WidgetAppearance.Apply(value);
            this.MarkBorderChanged();
            this.RaisePropertyChanged(StringLookup.sfz(-1029602494));
        }
    }
    public ColorValue BackColor
    {
        get
        {
            return this.style.WidgetAppearance.GetBackColor();
        }
        set
        {
            this.style.WidgetAppearance.SetBackColor(value);
            this.MarkBackColorChanged();
            // backColorChanged is set on every assignment, even one that repeats the current
            // colour.
            this.backColorChanged = true;
            this.RaisePropertyChanged(StringLookup.sfz(-1029600955));
        }
    }
    public float BorderWidth
    {
        get
        {
            return this.style.WidgetBorder.GetWidth();
        }
        set
        {
            // The width is compared with Equals, so MarkBorderChanged runs only when the value
            // actually differs. borderWidthChanged and the notification follow on every
            // assignment, including one that changes nothing.
            if (!this.style.WidgetBorder.GetWidth().Equals(value))
            {
                this.style.WidgetBorder.SetWidth(value);
                this.MarkBorderChanged();
            }
            this.borderWidthChanged = true;
            this.RaisePropertyChanged(StringLookup.sfz(-1029603159));
        }
    }
    public HighlightMode HighlightMode
    {
        get
        {
            return this.style.HighlightMode;
        }
        set
        {
            this.style.HighlightMode = value;
            this.RaisePropertyChanged(StringLookup.sfz(-1029599519));
        }
    }
    public ActionList Actions
    {
        get
        {
            // Created on first read from the widget data's actions and registered with the action
            // host once; later reads return the same list.
            if (this.actions == null)
            {
                this.actions = new ActionList(this.GetWidgetData().Actions);
                this.GetActionHost().Set(StringLookup.sfz(-1029666617), this.actions);
            }
            return this.actions;
        }
    }
    public BorderLineStyle BorderStyle
    {
        get
        {
            // Goes through GetWidgetData instead of the style field that the other properties use.
            return this.GetWidgetData().WidgetBorder.GetStyle();
        }
        set
        {
            this.GetWidgetData().WidgetBorder.SetStyle(value);
            this.MarkBorderChanged();
            this.RaisePropertyChanged(StringLookup.sfz(-1029603109));
        }
    }
    public bool Visible
    {
        get
        {
            return this.visible;
        }
        set
        {
            // Hiding assigns Hidden to the annotation flags; showing again clears it. The
            // notification is raised either way.
            if (this.visible != value)
            {
                this.visible = value;
                this.style.AnnotationFlags = value ? this.style.AnnotationFlags & ~AnnotationFlag.Hidden : AnnotationFlag.Hidden;
            }
            this.RaisePropertyChanged(StringLookup.sfz(-1029579692));
        }
    }
    /// <summary>
    /// Holds the last snapped angle written through RotationAngle.
    /// </summary>
    internal int rotationDegrees;
    private WidgetStyle style;
    private ActionList actions;
    private FormXObject contentStream;
    private BrushBase layoutNode;
    private ColorFill fill;
    private BrushBase secondLayoutNode;
    /// <summary>
    /// A widget starts visible.
    /// </summary>
    private bool visible = true;
    private string name;
    internal bool borderWidthChanged;
    internal bool backColorChanged;

    /// <summary>
    /// Makes the field dictionary the page's widget annotation too (a new field is merged with its
    /// one widget) and takes the style the widget is drawn with.
    /// </summary>
    internal void Bind(DocumentRenderer page, WidgetStyle widget)
    {
        this.style = widget;
        this.GetOwnDictionary().SetValue("Type", "Annot");
        this.GetOwnDictionary().SetValue("Subtype", "Widget");
        if (page != null)
            this.GetOwnDictionary().Set("P", page.GetDictionary());
    }

    /// <summary>
    /// Writes the style's border into the widget dictionary: the border style (/BS) and the border
    /// colour (/MK /BC).
    /// </summary>
    internal void MarkBorderChanged()
    {
        this.GetOwnDictionary().Set(StringLookup.Get(-1029601496), style.WidgetBorder);
        this.GetCharacteristics().Set(StringLookup.Get(-1029666697), this.style.WidgetAppearance.GetBorderColor().ToPdfArray());
    }

    /// <summary>
    /// Writes the style's background colour into the widget dictionary (/MK /BG).
    /// </summary>
    internal void MarkBackColorChanged()
    {
        this.GetCharacteristics().Set("BG", this.style.WidgetAppearance.GetBackColor().ToPdfArray());
    }

    /// <summary>
    /// The appearance characteristics (/MK) of the widget dictionary, added when absent.
    /// </summary>
    private PropertyBag GetCharacteristics()
    {
        return FontRegistry.GetOrAdd(this.GetOwnDictionary(), StringLookup.Get(-1029333725));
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
    /// Reports a changed property, as RaisePropertyChanged does.
    /// </summary>
    internal void NotifyChanged(string propertyName)
    {
        RaisePropertyChanged(propertyName);
    }

    private LayoutData layout;

    /// <summary>
    /// How the widget's text is laid out (spacing, alignment), made on first use.
    /// </summary>
    internal LayoutData GetLayout()
    {
        if (layout == null)
        {
            layout = new LayoutData();
        }
        return layout;
    }
}
