internal abstract partial class LinkAnnotationBase : Annotation
{
    private HighlightMode highlightMode;
    private ElementBase action;

    protected LinkAnnotationBase(Rect bounds) : base(bounds)
    {
    }

    /// <summary>
    /// The action the link runs when it is activated, kept under /A.
    /// </summary>
    public virtual ElementBase Action
    {
        get
        {
            return action;
        }
        set
        {
            action = value;
            this.GetDictionary().Set("A", value);
        }
    }

    /// <summary>
    /// The /H name of a highlighting mode: N, I, O or P (the names text fields write too).
    /// </summary>
    private string GetModeName(HighlightMode mode)
    {
        return TextBoxControl.GetHighlightName(mode);
    }
    public HighlightMode HighlightMode
    {
        get
        {
            return highlightMode;
        }
        set
        {
            // Besides storing the mode, the setter writes its name from GetModeName under key H
            // through GetDictionary() and then notifies with OnPropertyChanged.
            highlightMode = value;
            string modeName = this.GetModeName(highlightMode);
            this.GetDictionary().SetName("H", modeName);
            OnPropertyChanged("HighlightMode");
        }
    }
}
