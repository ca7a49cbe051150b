/*
 * An annotation that carries an icon status, an appearance object, a label, line width, rotation
 * and popup placement, plus two lazily created views. The icon setter writes an icon name into the
 * annotation dictionary only while no appearance object exists. Attaching the first appearance,
 * whether through the getter or the setter, puts an entry into that dictionary unless the
 * annotation is imported. ReviewHistory and Comments each create their view once and cache it in
 * base fields.
 */
using System;

internal sealed class StampAnnotation : Annotation
{
    #region Private Field

    private AppearanceSettings appearance;
    private string label;
    private float lineWidth;
    private bool isImported;
    private float rotation;
    private AssetIndex popupSize;
    private FloatPoint popupLocation;
    private bool isOpen;

    private DocumentStatus status = DocumentStatus.Draft;

    /// <summary>
    /// Starts true, so the icon counts as changed before any assignment.
    /// </summary>
    private bool iconChanged = true;
    private bool isWidget = true;
    #endregion

    public StampAnnotation()
    {
    }

    public StampAnnotation(Rect rect)
        : base(rect)
    {

    }

    public StampAnnotation(Rect rect, string text)
        : base(rect)
    {
        // Null text throws, while an empty string is accepted.
        if (text == null)
            throw new ArgumentNullException(StringLookup.Get(-1029579760));

        Text = text;
    }

    internal StampAnnotation(Rect rect, bool isWidget = true)
        : base(rect)
    {
        this.isWidget = isWidget;
    }
    /// <summary>
    /// Gets or sets the annotation icon.
    /// </summary>
    public DocumentStatus Icon
    {
        get
        {
            StampAnnotation f = this;
            return f.status;
        }
        set
        {
            status = value;
            // The stored name is a fixed prefix followed by the enum member's name, so the default
            // uses Draft.
            if (appearance == null)
                GetAnnotationDictionary().Put(StringLookup.Get(-1029351698), StringLookup.Get(-1029596873) + status.ToString());

            iconChanged = true;
            OnPropertyChanged(StringLookup.Get(-1029601276));
        }
    }

    /// <summary>
    /// Gets the annotation appearance.
    /// </summary>
    public AppearanceSettings Appearance
    {
        get
        {
            if (appearance == null)
            {
                appearance = new AppearanceSettings(this);
                if (!isImported)
                    GetAnnotationDictionary().Put(StringLookup.Get(-1029351698));
            }
            return appearance;
        }
        set
        {
            if (!ReferenceEquals(appearance, value))
            {
                if (appearance == null && !isImported)
                    GetAnnotationDictionary().Put(StringLookup.Get(-1029351698));

                appearance = value;
                // When opacity is below 1, the new appearance's normal graphics state receives
                // that alpha.
                if (Opacity < 1f && appearance != null)
                    appearance.GetNormal().CreateGState().SetAlpha(Opacity);
            }

            // The notification is raised even when the same instance is assigned again.
            OnPropertyChanged(StringLookup.Get(-1029595513));
        }
    }

    public PageView ReviewHistory
    {
        get
        {
            if (normalAppearance != null)
                return normalAppearance;

            StampAnnotation f = this;
            // Passes true here, where Comments passes false.
            PageView v = new PageView(this, true);
            return f.normalAppearance = v;
        }
    }

    public PageView Comments
    {
        get
        {
            if (downAppearance != null)
                return downAppearance;

            StampAnnotation f = this;
            PageView v = new PageView(this, false);
            return f.downAppearance = v;
        }
    }
}
