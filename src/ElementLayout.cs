/// <summary>
/// Layout state for one element; Minimum starts at float.MinValue, below any real value.
/// </summary>
internal sealed class ElementLayout {
    private LayoutElement element;

    internal float Minimum = float.MinValue;

    internal bool IsSelected;

    private LayoutData data;

    public ElementLayout(LayoutElement source) {
        element = source;
    }
}
