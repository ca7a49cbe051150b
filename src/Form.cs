/*
 * Holds parts of form-field and annotation classes from a PDF model. Constructors read a field's
 * kids or an annotation's dictionary into private fields. Properties read lazily. Setters write
 * the new value back into the object's dictionary through aoak and then report the change with ymq
 * or ooi and a key. The largest piece, MarkupAnnotation.Bounds, flips a rectangle's vertical axis
 * against the page, shifting by a page box origin when the page dictionary has one. Smaller types
 * hold option sets for choice and list widgets, border defaults, a static font cache, and simple
 * collections with their enumerators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// Holds one of three choice sources for a widget at an index, depending on which constructor ran;
/// fields that belong to the other constructors stay null.
/// </summary>
internal sealed class ChoiceWidgetInfo : FieldChoiceBase
{
	private IDictionary<int, IList<ChoiceItem>> choicesByIndex;

	private ChoiceOptions options;

	private ICollection<int> selectedIndices;

	private IList<IList<ChoiceItem>> choiceGroups;

	/// <summary>
	/// The three maps are set only by the constructor that takes selected indices.
	/// </summary>
	private IndexMap indexMap;

	private IndexMap valueMap;

	private IndexMap displayMap;

	private ChoiceItem singleChoice;

	#region BuildMethods

	internal ChoiceWidgetInfo(LayoutBlockBase block, int index, IDictionary<int, IList<ChoiceItem>> choices, ChoiceOptions choiceOptions) : base(block, index)
	{
		choicesByIndex = choices;
		options = choiceOptions;
	}

	internal ChoiceWidgetInfo(LayoutBlockBase block, int index, ICollection<int> indices, IndexMap indexes, IndexMap values, IndexMap displays, ChoiceOptions choiceOptions) : base(block, index)
	{
		selectedIndices = indices;
		indexMap = indexes;
		valueMap = values;
		displayMap = displays;
		options = choiceOptions;
	}

	internal ChoiceWidgetInfo(LayoutBlockBase block, int index, SingleChoice choice, ChoiceOptions choiceOptions) : base(block, index)
	{
		singleChoice = choice;
		options = choiceOptions;
	}

	#endregion
}

/// <summary>
/// Mirrors ChoiceWidgetInfo for list widgets: each constructor fills its own group of fields, and
/// the rest stay null.
/// </summary>
internal sealed class ListWidgetInfo : ListFieldBase
{
	private IDictionary<int, IList<IRangeCheck>> rangesByIndex;

	private ListOptions options;

	private ICollection<int> selectedIndices;

	private IList<IList<IRangeCheck>> rangeGroups;

	private ListSegment firstSegment;

	private ListSegment middleSegment;

	private ListSegment lastSegment;

	/// <summary>
	/// The third constructor stores its font code map here through the IRangeCheck interface.
	/// </summary>
	private IRangeCheck rangeCheck;

	#region BuildMethods

	internal ListWidgetInfo(ListHost host, int index, IDictionary<int, IList<IRangeCheck>> ranges, ListOptions listOptions) : base(host, index)
	{
		rangesByIndex = ranges;
		options = listOptions;
	}

	/// <summary>
	/// This is the only constructor that fills the first, middle and last segments; they are stored
	/// as given.
	/// </summary>
	internal ListWidgetInfo(ListHost host, int index, ICollection<int> indices, ListSegment first, ListSegment middle, ListSegment last, ListOptions listOptions) : base(host, index)
	{
		selectedIndices = indices;
		firstSegment = first;
		middleSegment = middle;
		lastSegment = last;
		options = listOptions;
	}

	internal ListWidgetInfo(ListHost host, int index, FontCodeMap codeMap, ListOptions listOptions) : base(host, index)
	{
		rangeCheck = codeMap;
		options = listOptions;
	}

	#endregion
}

internal sealed partial class ResourceRegistry
{
	/// <summary>
	/// Shared by all instances; the static constructor creates it before alwc is called, so alwc
	/// never finds it null.
	/// </summary>
	private static readonly Dictionary<ByteSequence, object> fontCache;

	private static ByteSequence defaultFontKey;

	private static object defaultDescriptor;

	/// <summary>
	/// Set once in the constructor; it may be null, since no check is made.
	/// </summary>
	private readonly ResourceOwner owner;

	private HistoryBuffer undoBuffer;

	private HistoryBuffer redoBuffer;

	private ItemCollection3 items;

	private object contentStream;

	private Vector2D2 offset;

	private Vector2D2 scale;

	private int? pendingIndex;

	private int count;

	#region PreBuild

	public ResourceRegistry(ResourceOwner resourceOwner)
	{
		owner = resourceOwner;
	}

	/// <summary>
	/// Runs once before the type is first used, creating the cache before alwc runs.
	/// </summary>
	static ResourceRegistry()
	{
		fontCache = new Dictionary<ByteSequence, object>();
		alwc();
	}

	#endregion
}

internal sealed class TileBuffer : ReadableSourceBase
{
	private int position;

	private RenderContext2 renderContext;

	private int columnCount;

	private StatusRecord[] records;

	private int[] counts;

	private Dictionary<int, bool[]> masks = new Dictionary<int, bool[]>();

	#region PreBuild

	internal TileBuffer(RenderContext2 context, RenderTargetSet targets) : base(context, targets)
	{
		renderContext = context;
		// Both arrays take the same length from the container, so records and counts are indexed
		// together. The context must be a Container2, or the cast throws.
		int size = ((Container2)context).__ne67198d7150641994fc77e1e();
		records = new StatusRecord[size];
		counts = new int[size];
	}
	#endregion
}

