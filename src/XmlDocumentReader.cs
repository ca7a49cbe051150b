/*
 * Reads an XML document for a column-spec base, starting either from a DocumentWriter3 through
 * Initialize or from an XDocument through Load. Namespace prefixes go into Prefixes, which starts
 * empty.
 */
#pragma warning disable CS1591

using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

internal sealed partial class XmlDocumentReader : ColumnSpecBase
{
    private XDocument xDocument;
    private XmlNamespaceManager xmlNamespaceManager;
    private tf source;
    private object settings;
    private object context;
    private object parseFlags;
    private object resolver;
    private object handler;
    private object cache;
    private ContentStream2 stream;
    internal bool HasChanges;
    private DocumentWriter3 writer;
    internal bool IsStrict;
    internal System.Collections.Generic.Dictionary<string, string> Prefixes = new System.Collections.Generic.Dictionary<string, string>();
    public XmlDocumentReader(DocumentWriter3 documentWriter)
    {
        this.Initialize(documentWriter);
    }
    public XmlDocumentReader(XDocument xDocument1)
    {
        // A null document is rejected before any state is created.
        if (xDocument1 == null)
        {
            throw new System.ArgumentNullException(StringLookup.Get(-1029493617));
        }
        // Only this path creates a ContentStream2, and the writer path leaves it null. Load and
        // Initialize are registered as handlers through lwx and lwz before the first Load call
        // runs.
        this.stream = new ContentStream2();
        this.stream.lwx(new ItemActivatedHandler(this.Load));
        this.stream.lwz(new ItemActivatedHandler(this.Initialize));
        this.Load(xDocument1);
    }
}
