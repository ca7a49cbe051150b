/// <summary>
/// Record of one link: URI or target, external and new-window flags, destination name, page number,
/// area and tooltip; every field is private and is written only in the constructor.
/// </summary>
internal sealed class LinkAnnotationData {
    private string uri;
    private string target;

    private bool isExternal;

    private bool openInNewWindow;

    private string destination;

    private int pageNumber;

    private Rect rect;

    private string tooltip;

    internal LinkAnnotationData(string linkUri, string linkTarget, bool external, bool newWindow, string destinationName, int page, Rect area, string tooltipText) {
        uri = linkUri;
        target = linkTarget;

        isExternal = external;
        openInNewWindow = newWindow;

        destination = destinationName;
        pageNumber = page;

        rect = area;

        tooltip = tooltipText;
    }
}
