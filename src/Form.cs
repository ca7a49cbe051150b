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

internal sealed partial class SoundAnnotation : MarkupAnnotation
{
	private PdfReader pdfReader;

	private SoundData sound;

	private PropertyBag annotationDictionary;

	private AudioDevice icon;

	private AppearanceSettings appearance;

	#region PreBuild

	/// <summary>
	/// Reads the sound entry of the annotation dictionary. When the resolved sound dictionary has a
	/// text entry, its decoded text becomes a file name, and alod runs on the wrapped stream before
	/// SoundData is made with that name. Otherwise an empty SoundData is made. In both paths the
	/// raw entry must be an ItemWrapper, or ArgumentNullException is thrown.
	/// </summary>
	internal SoundAnnotation(PropertyBag dictionary, PdfReader reader, Rect bounds) : base(dictionary, reader)
	{
		// The key is read twice: once resolved through PdfReader.ucc to reach the dictionary, and
		// once raw to reach the wrapper.
		string soundKey = StringLookup.sfz(-1029307047);
		PropertyBag soundDictionary = PdfReader.ucc(dictionary.lwx(soundKey)) as PropertyBag;
		EncodedText title = PdfReader.ucc(soundDictionary.lwx(StringLookup.sfz(-1029423772))) as EncodedText;
		if (title != null)
		{
			string fileName = title.koq();
			ItemWrapper wrapper = dictionary.lwx(soundKey) as ItemWrapper;
			if (wrapper == null)
			{
				throw new ArgumentNullException();
			}
			(wrapper.zxa() as ContentStream2).alod();
			annotationDictionary = dictionary;
			pdfReader = reader;
			sound = new SoundData(fileName, true);
			return;
		}
		if ((dictionary.lwx(soundKey) as ItemWrapper) == null)
		{
			throw new ArgumentNullException();
		}
		annotationDictionary = dictionary;
		pdfReader = reader;
		sound = new SoundData();
	}

	#endregion

	#region BuildMethods

	public ReviewCollection ReviewHistory
	{
		get
		{
			// Created on first read with the true flag and reused afterward; Comments builds the
			// same kind of collection with false. Both caches are fields of MarkupAnnotation.
			if (reviewHistoryCache is null)
			{
				reviewHistoryCache = new ReviewCollection(this.Page, this.aoak(), true);
			}
			return reviewHistoryCache;
		}
	}

	public ReviewCollection Comments
	{
		get
		{
			if (commentsCache is null)
			{
				commentsCache = new ReviewCollection(this.Page, this.aoak(), false);
			}
			return commentsCache;
		}
	}

	public SoundData Sound
	{
		get
		{
			return alwi();
		}
		// Removes the old value under the sound key, stores a new wrapper around the sound, then
		// calls akow on the dictionary and reports with ymq under the same key.
		set
		{
			sound = value;
			this.aoak().lwy(StringLookup.sfz(-1029307047));
			ItemWrapper wrapper = new ItemWrapper((ColumnSpecBase)sound);
			this.aoak().lwy(StringLookup.sfz(-1029307047), (NodeValue)wrapper);
			this.aoak().akow();
			this.ymq(StringLookup.sfz(-1029307047));
		}
	}

	public string FileName
	{
		get
		{
			// Read through pyv, not from the file name used to build the SoundData.
			return pyv();
		}
	}

	public AudioDevice Icon
	{
		get
		{
			return alwh();
		}
		// Writes icon.ToString() under one key, but reports the change through ymq under a
		// different key. The getter reads through alwh, not this field.
		set
		{
			icon = value;
			this.aoak().lwy(StringLookup.sfz(-1029351698), icon.ToString());
			this.ymq(StringLookup.sfz(-1029601276));
		}
	}

	#endregion

	/// <summary>
	/// The sound the annotation plays.
	/// </summary>
	private SoundData alwi()
	{
		return sound;
	}

	/// <summary>
	/// The file name stored in the sound dictionary (the entry the constructor reads), or an empty
	/// name when there is none.
	/// </summary>
	private string pyv()
	{
		PropertyBag soundDictionary = PdfReader.ucc(this.aoak().lwx(StringLookup.sfz(-1029307047))) as PropertyBag;
		EncodedText title = soundDictionary == null ? null : PdfReader.ucc(soundDictionary.lwx(StringLookup.sfz(-1029423772))) as EncodedText;
		return title == null ? string.Empty : title.koq();
	}

	/// <summary>
	/// The icon named under the key the Icon setter writes; the last icon set (Speaker at first)
	/// when the entry is absent or names no AudioDevice.
	/// </summary>
	private AudioDevice alwh()
	{
		NormalizedString name = PdfReader.ucc(this.aoak().lwx(StringLookup.sfz(-1029351698))) as NormalizedString;
		AudioDevice device;
		return name != null && Enum.TryParse(name.nxf(), out device) ? device : icon;
	}
}

internal sealed class ElementList : IEnumerable<ObjectReference3>, IEnumerable
{
	private readonly List<ObjectReference3> items;

	#region PreBuild

	public ElementList()
	{
		items = new List<ObjectReference3>();
	}

	public ElementList(int capacity)
	{
		items = new List<ObjectReference3>(capacity);
	}
	#endregion

	#region BuildMethods

	public IEnumerator<ObjectReference3> GetEnumerator()
	{
		// Casting the list's struct enumerator to the interface boxes it, so one boxed enumerator
		// is returned per call.
		return (IEnumerator<ObjectReference3>)items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	/// <summary>
	/// Joins the items with single spaces using each item's ToString, so three items a, b, c give a
	/// b c. An empty list gives an empty string.
	/// </summary>
	public override string ToString()
	{
		if (items.Count == 0)
		{
			return string.Empty;
		}
		var builder = new StringBuilder();
		builder.Append(items[0]);
		for (int index = 1; index < items.Count; index++)
		{
			builder.Append(' ');
			builder.Append(items[index]);
		}
		return builder.ToString();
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


internal sealed class MeasurementAnnotation : Annotation
{
	private BorderFormat border = new BorderFormat();

	private string label;

	private MeasureUnit unit;

	private FontBase font;

	private float fontSize;

	#region PreBuild

	public MeasurementAnnotation(Rect bounds) : base(bounds)
	{
	}

	#endregion

	#region BuildMethods

	public MeasureUnit Unit
	{
		get
		{
			return unit;
		}
		set
		{
			unit = value;
			this.ymq(StringLookup.sfz(-1029601443));
		}
	}

	public BorderFormat Border
	{
		get
		{
			return border;
		}
		set
		{
			border = value;
			this.ymq(StringLookup.sfz(-1029598128));
		}
	}

	public FontBase Font
	{
		get
		{
			// Defaults lazily to regular Helvetica at 8 points. A null value throws
			// NullReferenceException and keeps the current font.
			if (font == null)
			{
				font = new TextLayoutEngine(FontFamilyName.Helvetica, 8f, FontStyleFlags.Regular);
			}
			return font;
		}
		set
		{
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.sfz(-1029361692));
			}
			font = value;
			this.ymq(StringLookup.sfz(-1029361692));
		}
	}

	public PageView Comments
	{
		get
		{
			// Uses the inherited downAppearance field as its cache, creating a PageView with false
			// on first read. ReviewHistory does the same with normalAppearance and true.
			if (downAppearance != null)
			{
				return downAppearance;
			}
			this.downAppearance = new PageView(this, false);
			return downAppearance;
		}
	}

	public PageView ReviewHistory
	{
		get
		{
			if (normalAppearance != null)
			{
				return normalAppearance;
			}
			this.normalAppearance = new PageView(this, true);
			return normalAppearance;
		}
	}

	#endregion
}
