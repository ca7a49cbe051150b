internal sealed partial class NextPageAction : ElementBase {
    private PageActionKind actionKind = PageActionKind.NextPage;

    /// <summary>
    /// The NextPage default is replaced by whatever kind is passed.
    /// </summary>
    public NextPageAction(PageActionKind kind) {
        SetActionKind(kind);
    }

    private void SetActionKind(PageActionKind kind) {
        actionKind = kind;
    }
}
