internal abstract partial class SyntaxEditor : Annotation
{
    private HighlightMode highlightMode;
    public HighlightMode HighlightMode
    {
        get
        {
            return highlightMode;
        }
        set
        {
            // Besides storing the mode, the setter writes its name from GetModeName under key H
            // through aoak() and then notifies with ymq.
            highlightMode = value;
            string modeName = this.GetModeName(highlightMode);
            this.aoak().lwy("H", modeName);
            ymq("HighlightMode");
        }
    }
}
