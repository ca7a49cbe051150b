/*
 * NamedXmlNode: base of the XML node wrappers (moved unchanged out of Source.cs, which is not
 * compiled yet).
 */
/// <summary>
/// Base for XML node wrappers that keeps the wrapped element together with its prefix, local name
/// and namespace; subclasses provide Initialize and BuildElement, and this constructor calls
/// neither.
/// </summary>
internal abstract class NamedXmlNode {
    private System.Xml.Linq.XElement element;
    private string prefix;
    private string localName;
    private string namespaceUri;

    protected abstract void Initialize();

    protected abstract System.Xml.Linq.XElement BuildElement();

    /// <summary>
    /// Node and local name are required and throw ArgumentNullException when null, while prefix and
    /// namespace may be null. A local name that is not a valid XML name is encoded with
    /// XmlConvert.EncodeName, e.g. "my name" becomes "my_x0020_name", so the stored name is always
    /// usable in XML.
    /// </summary>
    protected internal NamedXmlNode(System.Xml.Linq.XNode node, string prefix, string localName, string namespaceUri) {
        if (node == null) {
            throw new System.ArgumentNullException(StringLookup.Get(-1029493077));
        }
        if (localName == null) {
            throw new System.ArgumentNullException(StringLookup.Get(-1029493036));
        }
        if (!System.Xml.XmlReader.IsName(localName)) {
            localName = System.Xml.XmlConvert.EncodeName(localName);
        }
        // A node that is not an XElement, such as a text node, passes the checks above but leaves
        // element null.
        element = node as System.Xml.Linq.XElement;
        this.prefix = prefix;
        this.localName = localName;
        this.namespaceUri = namespaceUri;
    }

    /// <summary>
    /// The wrapped element; null when the node given was not an element.
    /// </summary>
    protected internal System.Xml.Linq.XElement GetElement() {
        return element;
    }

    /// <summary>
    /// Runs the subclass's setup (Initialize) once the subclass has stored what it needs.
    /// </summary>
    protected internal void RunInitialize() {
        Initialize();
    }
}
