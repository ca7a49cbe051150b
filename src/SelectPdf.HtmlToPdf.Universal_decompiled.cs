/*
 * Declares the internal data holders and setup types behind PDF output. They cover codec bases,
 * sets of same-sized render buffers, XML-backed layout state, a hex byte codec, cipher setup and
 * encoded identifier sequences built from node lists. Most of the types only store what their
 * constructors receive. The few with real logic check input shape, such as item counts and casts,
 * or depend on construction order, such as a composite buffer that needs an already created color
 * buffer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

internal abstract class ProtocolCodecBase : FilterBase, ICodec, IMatrixSource, Container2
{
	internal FilterContext Context;

	/// <summary>
	/// Two rows of four lookup results, filled once when the type loads; both rows use the same
	/// keys in their second and fourth slots.
	/// </summary>
	private static readonly string[][] NameTable = new string[2][]
	{
		new string[4]
		{
			StringLookup.Get(-1029674915),
			StringLookup.Get(-1029674933),
			StringLookup.Get(-1029674888),
			StringLookup.Get(-1029304917)
		},
		new string[4]
		{
			StringLookup.Get(-1029662748),
			StringLookup.Get(-1029674933),
			StringLookup.Get(-1029662738),
			StringLookup.Get(-1029304917)
		}
	};

	/// <summary>
	/// Derived codecs implement this together with ResolveInverseMatrix, which takes the same
	/// parameters, so the two directions share one call shape.
	/// </summary>
	public abstract StatusRecord ResolveMatrix(int column, int row, int depth, TreeNode node, StatusRecord status);

	public abstract StatusRecord ResolveInverseMatrix(int column, int row, int depth, TreeNode node, StatusRecord status);

	internal ProtocolCodecBase(FilterContext context)
		: base(context)
	{
		// The context goes to the base constructor and is also kept here, so derived codecs can
		// reach it through this field directly.
		Context = context;
	}
}
internal sealed partial class VertexIndexData : BoundBase
{
	internal VertexIndexData(float[] xValues, float[] yValues, int[] indices, byte[] data)
		: this()
	{
		SetBuffers(xValues, yValues, indices, data);
		SetBuffers(xValues, yValues);
		SetBuffers(indices, data);
	}

	internal VertexIndexData(float[] xValues, float[] yValues, int[] indices, int[] data)
		: this()
	{
		SetBuffers(xValues, yValues, indices, data);
		SetBuffers(xValues, yValues);
		SetBuffers(indices, data);
	}

	internal VertexIndexData(float[] xValues, float[] yValues, int[] indices, float[] data, int count)
		: this()
	{
		SetBuffers(xValues, yValues, indices, data);
		// Unlike the two constructors above, this one refreshes the bounds straight after storing
		// the buffers; count is not used here.
		UpdateBounds();
	}
}
internal sealed class RenderTargetSet
{
	public TileBase BaseLayer;

	public DataSource SourceStream;

	public GridSource IndexTable;

	public PaletteBuffer Palette;

	internal ValueRangeParser Histogram;

	public LookupBuffer Lookup;

	public TileLoader ColorBuffer;

	public TileLoader DepthBuffer;

	public TileLoader MaskBuffer;

	public TileBase VertexBuffer;

	public BlendBuffer Blend;

	public TileBase Overlay;

	public TileBase NormalBuffer;

	public CompositeBuffer Composite;

	public TileBase Highlight;

	public TileBase Shadow;

	public SamplerBuffer Sampler;

	public TileBase ValidityBuffer;

	/// <summary>
	/// Every buffer gets the same width and height. The first group gets 2 as its third argument
	/// and the second group gets 1.
	/// </summary>
	public RenderTargetSet(int width, int height)
	{
		IndexTable = new GridSource(width, height, 2);
		Palette = new PaletteBuffer(width, height, 2);
		Histogram = new ValueRangeParser(width, height, (byte)2);
		Lookup = new LookupBuffer(width, height, 2);
		ColorBuffer = new TileLoader(width, height, (byte)2);
		Blend = new BlendBuffer(width, height, 2);
		VertexBuffer = new TileBase(width, height, 2);
		NormalBuffer = new TileBase(width, height, 2);
		Sampler = new SamplerBuffer(width, height, (byte)2);
		// The composite buffer takes the color buffer, so ColorBuffer must already exist; moving
		// this line above it would pass null.
		Composite = new CompositeBuffer(width, height, (byte)2, ColorBuffer);
		DepthBuffer = new TileLoader(width, height, (byte)1);
		MaskBuffer = new TileLoader(width, height, (byte)1);
		Overlay = new TileBase(width, height, 1);
		Highlight = new TileBase(width, height, 1);
		Shadow = new TileBase(width, height, 1);
		ValidityBuffer = new TileBase(width, height, 1);
		BaseLayer = new TileBase(width, height, 1);
		// The validity buffer is the only one explicitly set to false after creation. SourceStream
		// is never assigned here and stays null.
		ValidityBuffer.__nd9e668088a2fe423a39fb7a2((object)false);
	}
}
internal sealed class AsyncReadState
{
	private byte[] buffer;

	private Stream stream;

	internal int Count;

	internal FieldValue Value;

	/// <summary>
	/// The event starts unsignaled, so a wait on it blocks until something sets it.
	/// </summary>
	private ManualResetEvent completed = new ManualResetEvent(false);

	internal AsyncReadState()
	{
	}
}
internal sealed class XmlRenderContext : NodeSettingsBase
{
	private PropertyBag properties;

	private PdfDocument2 document;

	private List<NodeSettingsBase> nodes;

	internal XmlWriter Writer;

	internal XmlDocument Document;

	internal XmlDocument OutputDocument;

	private Dictionary<string, ContentStream2> contentStreams = new Dictionary<string, ContentStream2>();

	private int currentIndex;

	private int lastIndex;

	private ValueList values = new ValueList();

	/// <summary>
	/// Nesting level counts from 1, not 0.
	/// </summary>
	private int level = 1;

	private List<string> names = new List<string>();

	private float currentX;

	private float currentY;

	private FloatPoint position;

	private Visibility visibility;

	private bool isClosed;

	internal AssetIndex DefaultUnit = AssetIndex.Default;

	private BoxBase box;

	internal PdfDocument3 TargetDocument;

	internal bool HasStart;

	/// <summary>
	/// Start, end and fill points begin as FloatPoint.Empty, with HasStart and HasEnd false until
	/// they are set.
	/// </summary>
	internal FloatPoint StartPoint = FloatPoint.Empty;

	internal float OffsetX;

	internal float OffsetY;

	internal float Width;

	internal List<float> Offsets = new List<float>();

	internal bool HasEnd;

	internal FloatPoint EndMode = FloatPoint.Empty;

	internal float Opacity;

	internal AssetIndex PreferredUnit = AssetIndex.Default;

	private StyleEntry style;

	internal List<float> Extents = new List<float>();

	private bool isOpen;

	private string currentName = string.Empty;

	internal int GroupLevel;

	internal ExtensionSettings Theme;

	internal FloatPoint FillMode = FloatPoint.Empty;
}
internal sealed class TaggedPairSequence : IdentifiedValue
{
	private ObjectIdentifier identifier;

	private EncodedValue2 value;

	private ObjectCollection3 attributes;

	internal TaggedPairSequence(NodeList items)
	{
		identifier = ObjectIdentifier.GetInstance(items[0]);
		// Item 1 must be a TaggedObject. If it is not, the as cast gives null and the following
		// call throws NullReferenceException.
		value = (items[1] as TaggedObject).ToEncodedValue();
		// The attribute set is read only when there are exactly three items; with two it stays
		// null. A wrong type there throws InvalidCastException.
		if (items.GetCount() == 3)
		{
			attributes = (AttributeSet)items[2];
		}
	}

	/// <summary>
	/// SEQUENCE { identifier, [0] EXPLICIT value, attributes OPTIONAL }.
	/// </summary>
	public override EncodedValue2 Identity()
	{
		return NodeList.Of(identifier, new ContextValue(true, 0, value), attributes);
	}
}
internal abstract class XmlElementFilterBase : XmlBackedNode
{
	private Dictionary<string, object> values;

	private bool isEnabled;

	private readonly bool isReadOnly;

	private bool isLoaded;

	internal XmlElementFilterBase(XmlDocumentReader reader, XNode node, string name, string namespaceUri, string prefix, bool enabled)
		: base(reader, node, name, namespaceUri, prefix)
	{
		isEnabled = enabled;
		// This is the only assignment, so isReadOnly is always false.
		isReadOnly = false;
		values = new Dictionary<string, object>();
		// All fields are assigned before InitializeNode runs, so anything it calls sees the
		// enabled flag and an empty values dictionary.
		InitializeNode();
	}

	protected abstract string ReadKeyName();

	protected abstract string ReadValueName();

	protected abstract void ResetState();
}
internal static partial class ServiceRegistry2
{
	private static DefaultService defaultService;

	private static FallbackService fallbackService;

	static ServiceRegistry2()
	{
		// Runs once, before the first use of the class. The default service is registered before
		// the fallback.
		Register(new DefaultService());
		Register(new FallbackService());
	}
}
internal sealed class HexCharacterCodec : ByteEncoderBase
{
	private static readonly byte[] encodingTable = new byte[16]
	{
		48, 49, 50, 51, 52, 53, 54, 55, 56, 57,
		97, 98, 99, 100, 101, 102
	};

	/// <summary>
	/// Built from the 16-byte encoding table when the type loads, so decoding always matches the
	/// encoding table.
	/// </summary>
	private static readonly byte[] decodingTable = BuildDecodingTable(encodingTable);
}
internal sealed class CipherSetup
{
	private BufferedSource cipher;

	public CipherSetup(bool forEncryption, byte[] key, byte[] iv)
	{
		// The chain runs from a DefaultCipher, wrapped in block buffers, wrapped in a
		// BufferedSource that takes the input.
		IStreamEncoder @object = new BlockBuffers(new DefaultCipher());
		cipher = new BufferedSource(@object);
		IvKeyMaterial parameters = new IvKeyMaterial(new ByteBuffer3(key), iv);
		// The direction is fixed here: true sets up encryption, false decryption, with the key and
		// IV paired together.
		cipher.Initialize(forEncryption, parameters);
	}
}
internal sealed class TableLayoutEntry
{
	private ushort start;

	private ushort end;

	private short delta;

	private ushort[] values;

	public TableLayoutEntry(ushort start, ushort end, short delta)
	{
		this.start = start;
		this.end = end;
		this.delta = delta;
	}

	/// <summary>
	/// Same as the three-argument form, but it also stores values; the other constructor leaves
	/// values null.
	/// </summary>
	public TableLayoutEntry(ushort start, ushort end, short delta, ushort[] values)
	{
		this.start = start;
		this.end = end;
		this.delta = delta;
		this.values = values;
	}
}
