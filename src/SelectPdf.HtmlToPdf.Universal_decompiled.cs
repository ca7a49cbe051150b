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

internal abstract class ProtocolCodecBase : FilterBase, ICodec, IMatrixSource, IMultiResolutionImageData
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
	public abstract SampleBlockBase ResolveMatrix(int column, int row, int depth, TreeNode node, SampleBlockBase status);

	public abstract SampleBlockBase ResolveInverseMatrix(int column, int row, int depth, TreeNode node, SampleBlockBase status);

	internal ProtocolCodecBase(FilterContext context)
		: base(context)
	{
		// The context goes to the base constructor and is also kept here, so derived codecs can
		// reach it through this field directly.
		Context = context;
	}
}
internal sealed class TaggedPairSequence : IdentifiedValue
{
	private ObjectIdentifier identifier;

	private Asn1ValueBase value;

	private Asn1Set attributes;

	internal TaggedPairSequence(NodeList items)
	{
		identifier = ObjectIdentifier.GetInstance(items[0]);
		// Item 1 must be a TaggedObject. If it is not, the as cast gives null and the following
		// call throws NullReferenceException.
		value = (items[1] as TaggedObject).ToEncodedValue().Identity();
		// The attribute set is read only when there are exactly three items; with two it stays
		// null. A wrong type there throws InvalidCastException.
		if (items.GetCount() == 3)
		{
			attributes = (Asn1Set)items[2];
		}
	}

	/// <summary>
	/// SEQUENCE { identifier, [0] EXPLICIT value, attributes OPTIONAL }.
	/// </summary>
	public override Asn1ValueBase Identity()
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
	/// <summary>
	/// Starts the node's state afresh (ResetState); an enabled node then counts as loaded.
	/// </summary>
	private void InitializeNode()
	{
		ResetState();
		isLoaded = isEnabled;
	}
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
	/// <summary>
	/// Makes the service the default one.
	/// </summary>
	private static void Register(DefaultService service)
	{
		defaultService = service;
	}

	/// <summary>
	/// Makes the service the one used when the default one gives no answer.
	/// </summary>
	private static void Register(FallbackService service)
	{
		fallbackService = service;
	}
}
