/*
 * Text label widget whose caption is mirrored into its appearance. Setting Text or ComplexScript
 * raises a change notification keyed by a lookup string.
 */
using System;

internal sealed class LabelWidget : AnnotationWidget
{
    private string caption = string.Empty;

    /// <summary>
    /// The widget name becomes the initial caption on the appearance, but the caption field stays
    /// empty, so Text returns an empty string until it is set.
    /// </summary>
    public LabelWidget(DocumentRenderer document, string name) : base(document, name)
    {
        GetLayout().SetAlignment(TextAlignment.Center);
        GetAppearance().WidgetAppearance.SetCaption(name);
        GetAppearance().TextAlignment = TextAlignment.Center;
    }

    /// <summary>
    /// This constructor leaves the layout and appearance as the base class sets them, with no
    /// centering or caption.
    /// </summary>
    internal LabelWidget()
    {
    }

    /// <summary>
    /// Gets and sets whether the widget displays with complex script text layout.
    /// </summary>
    public bool ComplexScript
    {
        get
        {
            return GetComplexScript();
        }
        set
        {
            SetComplexScript(value);
            NotifyChanged(StringLookup.Get(-1029601313));
        }
    }

    /// <summary>
    /// Gets and sets the widget's text.
    /// </summary>
    public string Text
    {
        get
        {
            return caption;
        }
        set
        {
            // Null is refused, so caption is never null.
            if (value == null)
                throw new NullReferenceException(StringLookup.Get(-1029357210));
            caption = value;
            GetAppearance().WidgetAppearance.SetCaption(caption);
            NotifyChanged(StringLookup.Get(-1029357210));
        }
    }
}
