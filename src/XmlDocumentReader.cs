/*
 * Reads an XML document for a column-spec base, starting either from a DocumentInfoDictionary through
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
    private PdfStreamObject stream;
    internal bool HasChanges;
    private DocumentInfoDictionary writer;
    internal bool IsStrict;
    internal System.Collections.Generic.Dictionary<string, string> Prefixes = new System.Collections.Generic.Dictionary<string, string>();
    public XmlDocumentReader(DocumentInfoDictionary documentWriter)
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
        // Only this path creates a PdfStreamObject, and the writer path leaves it null. Load and
        // Initialize are registered as handlers through AddActivatedHandler and AddDeactivatedHandler before the first Load call
        // runs.
        this.stream = new PdfStreamObject();
        this.stream.AddActivatedHandler(new ItemActivatedHandler(this.Load));
        this.stream.AddDeactivatedHandler(new ItemActivatedHandler(this.Initialize));
        this.Load(xDocument1);
    }

    private static readonly XNamespace MetaNamespace = "adobe:ns:meta/";
    private static readonly XNamespace RdfNamespace = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";

    /// <summary>
    /// Starts the XMP metadata of the document the writer describes: an x:xmpmeta element holding
    /// an empty rdf:RDF, which the schema nodes fill.
    /// </summary>
    internal void Initialize(DocumentInfoDictionary documentWriter)
    {
        writer = documentWriter;
        Load(new XDocument(new XElement(MetaNamespace + "xmpmeta",
            new XAttribute(XNamespace.Xmlns + "x", MetaNamespace.NamespaceName),
            new XElement(RdfNamespace + "RDF", new XAttribute(XNamespace.Xmlns + "rdf", RdfNamespace.NamespaceName)))));
        HasChanges = true;
    }

    /// <summary>
    /// Takes an XMP document: every namespace it declares goes into Prefixes and the namespace
    /// manager (the first declaration of a prefix wins); the document counts as unchanged.
    /// </summary>
    internal void Load(XDocument document)
    {
        xDocument = document;
        xmlNamespaceManager = new XmlNamespaceManager(new System.Xml.NameTable());
        Prefixes.Clear();
        foreach (XElement element in document.Descendants())
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (!attribute.IsNamespaceDeclaration)
                {
                    continue;
                }
                string prefix = attribute.Name.Namespace == XNamespace.None ? string.Empty : attribute.Name.LocalName;
                if (!Prefixes.ContainsKey(prefix))
                {
                    Prefixes.Add(prefix, attribute.Value);
                    xmlNamespaceManager.AddNamespace(prefix, attribute.Value);
                }
            }
        }
        HasChanges = false;
    }

    /// <summary>
    /// The metadata stream's bytes changed: the XMP document is read again from them.
    /// </summary>
    private void Load(object sender, ReportEventArgs e)
    {
        byte[] data = stream.GetDecodedBytes();
        if (data == null || data.Length == 0)
        {
            return;
        }
        using (System.IO.MemoryStream input = new System.IO.MemoryStream(data))
        {
            Load(XDocument.Load(input));
        }
    }

    /// <summary>
    /// The metadata stream is about to be written: a changed XMP document is stored in it as UTF-8
    /// inside an xpacket wrapper.
    /// </summary>
    private void Initialize(object sender, ReportEventArgs e)
    {
        if (!HasChanges || xDocument == null)
        {
            return;
        }
        string packet = "<?xpacket begin=\"\uFEFF\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>\n"
            + xDocument.Root.ToString(SaveOptions.DisableFormatting) + "\n<?xpacket end=\"w\"?>";
        stream.SetData(new System.Text.UTF8Encoding(false).GetBytes(packet));
        HasChanges = false;
    }

    /// <summary>
    /// The rdf:RDF element that holds the schema descriptions (the root when there is none).
    /// </summary>
    internal XElement GetRdfElement()
    {
        XElement root = xDocument.Root;
        XElement rdf = root.Name == RdfNamespace + "RDF" ? root : root.Element(RdfNamespace + "RDF");
        return rdf ?? root;
    }
}
