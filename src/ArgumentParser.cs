internal sealed class ArgumentParser : IdentifiedValue {
    private StreamSelector selector;
    private ArgumentLoader loader;

    /// <summary>
    /// Reads each item as a tagged object and picks the field by tag number: tag 0 fills selector
    /// with the explicit flag set to true, tag 2 fills loader with it set to false. Items with any
    /// other tag are ignored, and a repeated tag replaces the value read earlier, so the last one
    /// wins.
    /// </summary>
    private ArgumentParser(NodeList items) {
        for (int i = 0; i != items.GetCount(); i++) {
            TaggedObject tagged = TaggedObject.GetInstance(items[i]);
            int tag = tagged.GetVersion();
            if (tag == 0) {
                StreamSelector selectorParser = new StreamSelector();
                selector = selectorParser.FromTagged(tagged, true);
            } else if (tag == 2) {
                ArgumentLoader loaderParser = new ArgumentLoader();
                loader = loaderParser.FromTagged(tagged, false);
            }
        }
    }

    /// <summary>
    /// SEQUENCE { [0] EXPLICIT selector OPTIONAL, [2] IMPLICIT loader OPTIONAL }.
    /// </summary>
    public override Asn1ValueBase Identity() {
        return NodeList.Of(selector == null ? null : new ContextValue(true, 0, selector), loader == null ? null : new ContextValue(false, 2, loader));
    }
}
