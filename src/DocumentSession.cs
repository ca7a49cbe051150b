/*
 * Holds per-document state; the constructor stores the settings, creates a RasterInfo and a
 * RendererHost that both receive this session, and creates an empty resource stream map, leaving
 * every other field at its default.
 */
using System.Collections.Generic;
using System.IO;

internal class DocumentSession : DocumentBase, IDocumentSource
{
	private Dictionary<string, Stream> resourceStreams;

	private PageTreeNode pageTree;

	private string documentPath;

	private ObjectLoader objectLoader;

	private RendererHost rendererHost;

	private ImageInfo imageInfo;

	private bool isLoaded;

	private XrefTable xrefTable;

	private RasterInfo rasterInfo;

	private int pageCount;

	private string documentName;

	private ReaderSettings settings;

	private RenderContext4 renderContext;

	private string sourceText;

	private bool isClosed;

	private Dictionary<string, string> namedValues;

	private Dictionary<string, string> extraValues;

	private List<PathBuilder> paths;

	private bool isReadOnly;

	private bool isEncrypted;

	private Dictionary<string, System.IO.Stream> attachedStreams;

	private ObjectReference2 rootReference;

	private bool isDirty;

	private bool isLinearized;

	private int revision;

	internal DocumentSession(ReaderSettings c)
	{
		settings = c;
		rasterInfo = new RasterInfo(this);
		resourceStreams = new Dictionary<string, Stream>();
		// The read-only flag depends on the runtime type, so only subclasses that implement
		// IReadOnlySource start read-only.
		if (this is IReadOnlySource)
		{
			isReadOnly = true;
		}
		rendererHost = new RendererHost(this);
		// The name starts empty rather than null.
		documentName = string.Empty;
	}
}
