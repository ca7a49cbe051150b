/// <summary>
/// Wraps an annotation's dictionary for enumeration, optionally including hidden items, and
/// resolves its page from the annotation's own Page, then from its owner page, and otherwise leaves
/// it null.
/// </summary>
internal sealed class PageView : ObjectEnumerable {
    internal PropertyBag Annotations;
    private bool includeHidden;

    internal DocumentRenderer Page;

    private int width = 30;
    private int height = 28;

    internal PageView(Annotation annotation, bool includeHiddenItems) {
        Annotations = annotation.GetDictionary();
        includeHidden = includeHiddenItems;

        if (annotation.Page != null) {
            Page = annotation.Page;
        } else if (annotation.GetOwnerPage() != null) {
            Page = annotation.GetOwnerPage();
        }
    }
}
