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

internal sealed partial class LoadedSignatureField : WidgetElement
{
	/// <summary>
	/// Stays null until the Signature getter finds one of its two dictionary keys and hands the
	/// stored value to pts or ptr, or until the setter assigns it.
	/// </summary>
	private Signature signature;

	private SignatureAppearance appearance;

	/// <summary>
	/// IsSigned calls altl only while this is false, so only a true result is kept between reads.
	/// </summary>
	private bool isSigned;

	private List<long> byteRanges;

	/// <summary>
	/// Holds widgets built from the kids array; it stays an empty list when there are zero or one
	/// kids.
	/// </summary>
	private WidgetList items;

	private FieldValue fieldValue;

	private PageReference pageReference;

	private bool isModified;

	private bool isValidated;

	private bool isCertified;

	private string signatureName = string.Empty;

	/// <summary>
	/// A value of -1 means not yet computed; Revision fills it from altq the first time the field
	/// reports as signed.
	/// </summary>
	private int revision = -1;

	#region PreBuild

	/// <summary>
	/// Builds one SignatureItem per kid that resolves to a PropertyBag, keeping the kid's array
	/// position as its index. Other kids are skipped, so indices can have gaps: kids [dict, number,
	/// dict] give items with indices 0 and 2.
	/// </summary>
	internal LoadedSignatureField(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
		ValueList kids = aohb();
		items = new WidgetList();
		// Only a kids array with more than one entry produces items; a null array or a single kid
		// leaves items empty.
		if (kids != null && kids.wre() > 1)
		{
			for (int index = 0; index < kids.wre(); index++)
			{
				PropertyBag kidDictionary = reader.amxn(kids[index]) as PropertyBag;
				if (kidDictionary != null)
				{
					SignatureItem item = new SignatureItem(this, index, kidDictionary);
					items.unv(item);
				}
			}
		}
	}

	#endregion

	#region BuildMethods

	/// <summary>
	/// While unsigned, every read calls altl again, so a later signature is still picked up.
	/// </summary>
	public bool IsSigned
	{
		get
		{
			if (!isSigned)
			{
				altl();
			}
			return isSigned;
		}
	}

	public WidgetList Items
	{
		get
		{
			return items;
		}
		internal set
		{
			items = value;
		}
	}

	public Signature Signature
	{
		get
		{
			// When nothing is cached, both keys are checked in order, so ptr runs after pts if
			// both exist. The result can still be null when neither key is present.
			if (signature == null)
			{
				if (aliy().akol(StringLookup.sfz(-1029429632)))
				{
					pts(aliy().lwx(StringLookup.sfz(-1029429632)));
				}
				if (aliy().akol(StringLookup.sfz(-1029578266)))
				{
					ptr(aliy().lwx(StringLookup.sfz(-1029578266)));
				}
			}
			return signature;
		}
		set
		{
			// The setter marks the element with vgn(true) and reports through ooi; it writes no
			// dictionary entry itself.
			signature = value;
			this.vgn(true);
			ooi(StringLookup.sfz(-1029579728));
		}
	}

	public int Revision
	{
		get
		{
			// Computed once and only for signed fields; an unsigned field returns -1 on every
			// read.
			if (IsSigned && revision == -1)
			{
				revision = altq();
			}
			return revision;
		}
	}

	#endregion
}

internal partial class CopyableState
{
	private bool isVisible;

	private Rect bounds;

	private object colorSpace;

	private ZoomMode zoomMode;

	#region PreBuild

	/// <summary>
	/// Runs the parameterless constructor first, then copies three values through the pue overloads
	/// and the visibility flag. A null source throws before anything is copied.
	/// </summary>
	public CopyableState(CopyableState source) : this()
	{
		if (source == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029639339));
		}
		pue(source.altu());
		pue(source.pue());
		pue(source.altv());
		isVisible = source.altw();
	}

	#endregion

	/// <summary>
	/// Leaves every value at its default.
	/// </summary>
	public CopyableState()
	{
	}

	internal Rect altu()
	{
		return bounds;
	}

	internal void pue(Rect value)
	{
		bounds = value;
	}

	internal object pue()
	{
		return colorSpace;
	}

	internal void pue(object value)
	{
		colorSpace = value;
	}

	internal ZoomMode altv()
	{
		return zoomMode;
	}

	internal void pue(ZoomMode value)
	{
		zoomMode = value;
	}

	internal bool altw()
	{
		return isVisible;
	}
}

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

internal sealed partial class TextLineCollection : ObjectEnumerable
{
	#region PreBuild

	/// <summary>
	/// Adds every line through pxm in array order after the parameterless constructor runs. A null
	/// array throws; an empty array adds nothing.
	/// </summary>
	public TextLineCollection(string[] lines) : this()
	{
		if (lines == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029585120));
		}
		foreach (string line in lines)
		{
			pxm(line);
		}
	}

	#endregion

	public TextLineCollection()
	{
	}

	/// <summary>
	/// Appends one line to the item list.
	/// </summary>
	internal void pxm(string line)
	{
		GetItems().Add(line);
	}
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

internal partial class ListBoxControl : WidgetElement
{
	/// <summary>
	/// A choice field read from a document.
	/// </summary>
	internal ListBoxControl(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
	}

	/// <summary>
	/// The export values of the options (/Opt, inherited): a plain string entry is its own export
	/// value, an [export display] pair gives its first item.
	/// </summary>
	private List<string> GetOptionValues()
	{
		List<string> values = new List<string>();
		ValueList options = PdfReader.Resolve(GetDictionary().GetInherited(GetReader(), "Opt", "Parent")) as ValueList;
		if (options == null)
			return values;
		foreach (NodeValue option in options)
		{
			NodeValue item = PdfReader.Resolve(option);
			ValueList pair = item as ValueList;
			if (pair != null && pair.wre() > 0)
				item = PdfReader.Resolve(pair[0]);
			EncodedText text = item as EncodedText;
			values.Add(text != null ? text.Decode() : string.Empty);
		}
		return values;
	}

	/// <summary>
	/// The selected values (/V, inherited): one text or an array of texts.
	/// </summary>
	internal string[] alwn()
	{
		NodeValue value = PdfReader.Resolve(GetDictionary().GetInherited(GetReader(), "V", "Parent"));
		List<string> selected = new List<string>();
		ValueList list = value as ValueList;
		if (list != null)
		{
			foreach (NodeValue item in list)
			{
				EncodedText text = PdfReader.Resolve(item) as EncodedText;
				if (text != null)
					selected.Add(text.Decode());
			}
		}
		else if (value is EncodedText)
		{
			selected.Add(((EncodedText)value).Decode());
		}
		return selected.ToArray();
	}

	/// <summary>
	/// The selected option indices: /I when present, else the options whose export value is
	/// selected in /V.
	/// </summary>
	internal int[] pzn()
	{
		ValueList indices = PdfReader.Resolve(GetDictionary().Get("I")) as ValueList;
		List<int> selected = new List<int>();
		if (indices != null)
		{
			foreach (NodeValue item in indices)
			{
				NumericValue index = PdfReader.Resolve(item) as NumericValue;
				if (index != null)
					selected.Add(index.amib());
			}
			return selected.ToArray();
		}
		List<string> options = GetOptionValues();
		foreach (string value in alwn())
		{
			int index = options.IndexOf(value);
			if (index >= 0)
				selected.Add(index);
		}
		return selected.ToArray();
	}

	/// <summary>
	/// Selects the options at the indices: /I gets the sorted indices and /V their export values
	/// (one text, or an array for several).
	/// </summary>
	internal void pzn(int[] indices)
	{
		List<string> options = GetOptionValues();
		List<int> sorted = new List<int>(indices);
		sorted.Sort();
		ValueList values = new ValueList();
		foreach (int index in sorted)
		{
			if (index >= 0 && index < options.Count)
				values.wre(new EncodedText(options[index]));
		}
		GetDictionary().Set("I", new ValueList(sorted.ToArray()));
		if (values.wre() == 1)
			GetDictionary().Set("V", values[0]);
		else
			GetDictionary().Set("V", values);
	}

	/// <summary>
	/// Selects the options with the given export values; values that match no option are skipped.
	/// </summary>
	internal void pzn(string[] values)
	{
		List<string> options = GetOptionValues();
		List<int> indices = new List<int>();
		foreach (string value in values)
		{
			int index = options.IndexOf(value);
			if (index >= 0)
				indices.Add(index);
		}
		pzn(indices.ToArray());
	}

	#region Properties

	public BlockWrapper Values
	{
		get
		{
			return alwo();
		}
	}

	public int[] SelectedIndex
	{
		get
		{
			return pzn();
		}
		// The index and value setters both pass through pzn overloads and report with the same ooi
		// key.
		set
		{
			pzn(value);
			ooi(StringLookup.sfz(-1029599737));
		}
	}

	public string[] SelectedValue
	{
		get
		{
			return alwn();
		}
		set
		{
			pzn(value);
			ooi(StringLookup.sfz(-1029599737));
		}
	}

	public BlockWrapper SelectedItem
	{
		// Builds a new wrapper on every read from the current SelectedIndex, skipping negative
		// indices and any index at or past the value count. For example, with three values and the
		// selection {-1, 1, 5}, only the item at index 1 is added.
		get
		{
			var selection = new BlockWrapper(this);
			foreach (int index in this.SelectedIndex)
			{
				if (index > -1
					&& this.Values.acri() > 0
					&& this.Values.acri() > index)
				{
					NamedReference item = this.Values[index];
					selection.peb(item);
				}
			}
			return selection;
		}
	}

	public ColorValue BackColor
	{
		get
		{
			return aohl();
		}
		// Stores the color through zde. Unless the form's check returns true, it marks this
		// element and its base with vgn and vgo. The ooi report always follows.
		set
		{
			var color = value;
			this.zde(color);
			if (!base.Form.__na269fd58a01c0c7e2e961967())
			{
				this.vgn(true);
				base.vgo(true);
			}
			ooi(StringLookup.sfz(-1029600955));
		}
	}

	public ColorValue ForeColor
	{
		get
		{
			var color = this.zdd();
			return color;
		}
		// Same steps as the BackColor setter, but no ooi report follows.
		set
		{
			var color = value;
			this.zdd(color);
			if (!base.Form.__na269fd58a01c0c7e2e961967())
			{
				this.vgn(true);
				base.vgo(true);
			}
		}
	}

	#endregion

}

internal sealed class FieldWidget : FieldWidgetBase
{
	private bool isDirty;

	private DocumentSettings settings;


	#region PreBuild

	internal FieldWidget(TextLayoutEngine2 layoutEngine, int page, int index, Rect bounds, string name, DocumentSettings documentSettings, bool visible) : base(layoutEngine, page, index, bounds, name, visible)
	{
		// The base receives everything but the settings, which are kept only here.
		settings = documentSettings;
	}

	#endregion
}

internal partial class MarkupAnnotation : PageResource
{
	private PropertyBag sourceDictionary;

	private PdfReader reader;

	private ColorValue color;

	private string text;

	private string author;

	private string subject;

	private DateTime modifiedDate;

	private ColorValue innerColor;

	/// <summary>
	/// Set on every Bounds assignment before validation, so a rejected empty rectangle still leaves
	/// it true.
	/// </summary>
	internal bool boundsChanged;

	private BorderStyle border;

	/// <summary>
	/// Set only after a valid Opacity has been written to the dictionary.
	/// </summary>
	internal bool opacityChanged;

	private bool isLocked;

	internal bool textChanged;

	internal ReviewCollection reviewHistoryCache;

	internal ReviewCollection commentsCache;

	internal bool isRefreshPending;

	internal bool isLayoutPending;

	internal bool isSavePending;

	/// <summary>
	/// An empty value means not loaded yet; the Name getter loads it from the dictionary when the
	/// key is present.
	/// </summary>
	private string name = string.Empty;

	/// <summary>
	/// Defaults to fully opaque until the setter runs.
	/// </summary>
	private float opacity = 1f;

	internal string detailText = string.Empty;

	#region PreBuild

	internal MarkupAnnotation(PropertyBag dictionary, PdfReader pdfReader) : base(dictionary, pdfReader)
	{
		sourceDictionary = dictionary;
		reader = pdfReader;
	}

	#endregion

	#region BuildMethods

	public override ColorValue Color
	{
		get
		{
			return aluc();
		}
		// Writes through the base property first and then caches the value here; the getter reads
		// through aluc instead.
		set
		{
			base.Color = value;
			color = value;
		}
	}

	public override float Opacity
	{
		get
		{
			return alud();
		}
		set
		{
			// The range 0 to 1 is inclusive; a value outside it throws before the field or the
			// dictionary changes.
			if ((value < 0) || (value > 1))
			{
				throw new ArgumentException(StringLookup.sfz(-1029595173));
			}
			opacity = value;
			this.aoak().lwx(StringLookup.sfz(-1029361961), opacity);
			base.ymq(StringLookup.sfz(-1029595161));
			opacityChanged = true;
		}
	}

	public override ColorValue InnerColor
	{
		get
		{
			return alul();
		}
		set
		{
			innerColor = value;
			// A nonzero aijh() stores the aijd value under the key. A zero removes any existing
			// entry instead. ymq runs in both cases.
			if (innerColor.aijh() != 0)
			{
				this.aoak().lwy(StringLookup.sfz(-1029613248), (NodeValue)innerColor.aijd());
			}
			else if (this.aoak().akol(StringLookup.sfz(-1029613248)))
			{
				this.aoak().lwy(StringLookup.sfz(-1029613248));
			}
			base.ymq(StringLookup.sfz(-1029595371));
		}
	}

	public override string Text
	{
		get
		{
			// A null or empty cached text falls back to altz, so setting an empty string reads
			// back whatever altz returns.
			if (string.IsNullOrEmpty(text))
			{
				return this.altz();
			}
			return text;
		}
		set
		{
			base.Text = value;
			text = value;
			textChanged = true;
		}
	}

	public override string Author
	{
		get
		{
			// Every read refreshes the cached author from pvb, so the field only mirrors the last
			// read or write.
			this.author = this.pvb();
			return this.author;
		}
		set
		{
			// Writes through akox under one key and reports through ymq under another; Subject
			// follows the same pattern.
			this.author = value;
			this.aoak().akox(StringLookup.sfz(-1029423772), this.author);
			base.ymq(StringLookup.sfz(-1029363478));
		}
	}

	public override string Subject
	{
		get
		{
			this.subject = this.pvc();
			return this.subject;
		}
		set
		{
			this.subject = value;
			this.aoak().akox(StringLookup.sfz(-1029302771), this.subject);
			base.ymq(StringLookup.sfz(-1029363687));
		}
	}

	public override DateTime ModifiedDate
	{
		get
		{
			return alua();
		}
		set
		{
			modifiedDate = value;
			this.aoak().lwx(StringLookup.sfz(-1029436914), modifiedDate);
			base.ymq(StringLookup.sfz(-1029595345));
		}
	}

	public string Name
	{
		get
		{
			// Loads from the dictionary only while the cached name is empty, so after the first
			// load later dictionary changes are not seen.
			if (this.name == string.Empty && this.aoak().akol(StringLookup.sfz(-1029595443)))
			{
				EncodedText storedName = this.aoak().lwx(StringLookup.sfz(-1029595443)) as EncodedText;
				this.name = storedName.koq();
			}
			return this.name;
		}
		set
		{
			// A null or empty name throws. An equal name skips the dictionary write, but ymq runs
			// either way.
			if ((value == null) || (value == string.Empty))
			{
				throw new NullReferenceException(StringLookup.sfz(-1029595486));
			}
			if (this.name != value)
			{
				this.name = value;
				this.aoak()[StringLookup.sfz(-1029595443)] = (NodeValue)new EncodedText(this.name);
			}
			base.ymq(StringLookup.sfz(-1029351698));
		}
	}

	public override Rect Bounds
	{
		get
		{
			// Starts from pva's rectangle and flips its y. Example with no box: kel 792, y 100,
			// height 50 gives 792 - 150 = 642.
			Rect rect = pva(aoak(), ajml());
			string primaryBoxKey = StringLookup.sfz(-1029332491);
			string secondaryBoxKey = StringLookup.sfz(-1029332593);
			if (Page != null && Page.aiql().akol(primaryBoxKey))
			{
				ValueList box = Page.aiql().lwx(primaryBoxKey) as ValueList;
				if (box == null)
				{
					// The box may be stored directly as an array or behind an ItemWrapper; this
					// lookup unwraps the wrapper.
					box = (Page.aiql().lwx(primaryBoxKey) as ItemWrapper).zxa() as ValueList;
				}
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				AssetIndex pageSize = ((DocumentRenderer)Page).__nc68e4691e7111ba64cb6abd2();
				bool useBox = true;
				// The box is ignored when it starts at 0,0 and neither its right edge equals akbq
				// nor its top equals kel. For example, box [0,0,600,800] against 612 and 792 falls
				// back to kel.
				if (left.amic().Equals(0f) && bottom.amic().Equals(0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					useBox = false;
				}
				// With the box in use and x not already at the box left, x is shifted by -left and
				// y is flipped against the box top. Example: box [36,36,648,828], x 100, y 100,
				// height 50 gives x 64 and y 828 - 150 = 678.
				if (useBox && !rect.vzd().Equals(left.amic()))
				{
					rect.vzd(rect.vzd() - left.amic());
					rect.vze(top.amic() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
				return rect;
			}
			// Checked only when the first box key is absent. A box with nonpositive left and
			// bottom whose right and top both differ from the page size falls back to kel.
			if (Page != null && Page.aiql().akol(secondaryBoxKey))
			{
				ValueList box = PdfReader.ucc(Page.aiql().lwx(secondaryBoxKey)) as ValueList;
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				AssetIndex pageSize = ((DocumentRenderer)Page).__nc68e4691e7111ba64cb6abd2();
				if (!(left.amic() > 0f) && !(bottom.amic() > 0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vzd(rect.vzd() - left.amic());
					// A positive bottom paired with a zero top cannot serve as a flip origin, so
					// kel is used instead.
					if (bottom.amic() > 0f && top.amic() == 0f)
					{
						rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
					}
					else
					{
						rect.vze(top.amic() - (rect.vze() + rect.vzg()));
					}
				}
			}
			else if (Page != null)
			{
				AssetIndex pageSize = ((DocumentRenderer)Page).__nc68e4691e7111ba64cb6abd2();
				rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
			}
			else
			{
				// Without a page there is no height to flip against, so y only moves by the
				// rectangle's height.
				rect.vze(rect.vze() + rect.vzg());
			}
			return rect;
		}
		set
		{
			// Applies the same placement rules as the getter in the write direction. With the
			// first box, x is shifted by +left, and the box is used only when its top is nonzero.
			Rect rect = value;
			boundsChanged = true;
			// An empty rectangle throws, except on ReviewPanel instances, which accept it.
			if (rect == Rect.Empty && !(this is ReviewPanel))
			{
				throw new NullReferenceException(StringLookup.sfz(-1029582325));
			}
			AssetIndex pageSize = ((DocumentRenderer)Page).__nc68e4691e7111ba64cb6abd2();
			float pageHeight = pageSize.kel();
			string primaryBoxKey = StringLookup.sfz(-1029332491);
			string secondaryBoxKey = StringLookup.sfz(-1029332593);
			if (Page != null && Page.aiql().akol(primaryBoxKey))
			{
				ValueList box = Page.aiql().lwx(primaryBoxKey) as ValueList;
				if (box == null)
				{
					box = (Page.aiql().lwx(primaryBoxKey) as ItemWrapper).zxa() as ValueList;
				}
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				bool useBox = true;
				if (left.amic().Equals(0f) && bottom.amic().Equals(0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					useBox = false;
				}
				if (useBox && !top.amic().Equals(0f))
				{
					rect.vzd(rect.vzd() + left.amic());
					rect.vze(top.amic() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
			}
			else if (Page != null && Page.aiql().akol(secondaryBoxKey))
			{
				ValueList box = PdfReader.ucc(Page.aiql().lwx(secondaryBoxKey)) as ValueList;
				NumericValue left = PdfReader.ucc(box[0]) as NumericValue;
				NumericValue bottom = PdfReader.ucc(box[1]) as NumericValue;
				NumericValue right = PdfReader.ucc(box[2]) as NumericValue;
				NumericValue top = PdfReader.ucc(box[3]) as NumericValue;
				if (!(left.amic() > 0f) && !(bottom.amic() > 0f)
					&& !pageSize.akbq().Equals(right.amic())
					&& !pageSize.kel().Equals(top.amic()))
				{
					rect.vze(pageSize.kel() - (rect.vze() + rect.vzg()));
				}
				else
				{
					rect.vzd(rect.vzd() - left.amic());
					rect.vze(top.amic() - (rect.vze() + rect.vzg()));
				}
			}
			else
			{
				rect.vze(pageHeight - (rect.vze() + rect.vzg()));
			}
			// The stored array is x, y, x + width, and pageHeight - (pageHeight - (y + height)),
			// which works out to y + height. For example, a converted y of 642 and a height of 50
			// give 692.
			NodeValue[] rectValues = new NumericValue[]
			{
				new NumericValue(rect.vzd()),
				new NumericValue(rect.vze()),
				new NumericValue(rect.vzd() + rect.vzf()),
				new NumericValue(pageHeight - (pageHeight - (rect.vze() + rect.vzg())))
			};
			PropertyBag target = aoak();
			// When the annotation dictionary lacks the key, the iva overload supplies the
			// dictionary that receives the array.
			if (!target.akol(StringLookup.sfz(-1029347113)))
			{
				target = this.iva(aoak(), ajml());
			}
			target.lwx(StringLookup.sfz(-1029347113), rectValues);
			ymq(StringLookup.sfz(-1029649661));
			// ymq reports the change first, then iva(true) marks the annotation.
			this.iva(true);
		}
	}

	public override BorderStyle Border
	{
		get
		{
			// The first read builds the border through alub and writes it into the dictionary;
			// later reads reuse the field.
			if (border == null)
			{
				border = alub();
				this.aoak().lwx(StringLookup.sfz(-1029598128), (ColumnSpecBase)border);
			}
			return border;
		}
		set
		{
			base.Border = value;
			this.iva(true);
		}
	}

	public override FloatPoint Location
	{
		// Location and Size read and write through Bounds. Each set does a full getter conversion
		// followed by a setter conversion, keeping the other half of the rectangle.
		get
		{
			return this.Bounds.ankr();
		}
		set
		{
			FloatPoint location = value;
			Rect current = this.Bounds;
			this.Bounds = new Rect(location, current.anks());
		}
	}

	public override AssetIndex Size
	{
		get
		{
			return this.Bounds.anks();
		}
		set
		{
			Rect current = this.Bounds;
			this.Bounds = new Rect(current.ankr(), value);
		}
	}

	public override AnnotationFlag AnnotationFlags
	{
		get
		{
			// Each read pushes alue's value into the base property before returning it.
			AnnotationFlag flags = alue();
			base.AnnotationFlags = flags;
			return flags;
		}
		set
		{
			base.AnnotationFlags = value;
			this.iva(true);
		}
	}
	#endregion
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

internal sealed partial class ItemEnumerable2 : IEnumerable
{
	private PdfDocument3 document;

	private Dictionary<ViewHost, int> viewIndices = new Dictionary<ViewHost, int>();

	internal int itemTotal;

	private NodeEventHandler eventHandler;

	#region PreBuild

	internal ItemEnumerable2(PdfDocument3 pdfDocument)
	{
		if (pdfDocument == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029562904));
		}
		document = pdfDocument;
	}

	#endregion

	#region BuildMethods

	public IEnumerator GetEnumerator()
	{
		// The struct is boxed here, so MoveNext and Current change the same boxed copy rather than
		// a fresh one.
		return (IEnumerator)new ItemEnumerable2.ItemEnumerator(this);
	}
	#endregion

	private partial struct ItemEnumerator : IEnumerator
	{
		private ItemEnumerable2 owner;

		/// <summary>
		/// A value of -1 means before the first item; Reset returns to it.
		/// </summary>
		private int index;

		#region PreBuild

		internal ItemEnumerator(ItemEnumerable2 enumerable)
		{
			if (enumerable == null)
			{
				throw new ArgumentNullException(StringLookup.sfz(-1029562881));
			}
			owner = enumerable;
			index = -1;
		}

		#endregion

		#region BuildMethods

		public object Current
		{
			get
			{
				// pwa runs before the owner is indexed.
				this.pwa();
				return owner[index];
			}
		}

		public bool MoveNext()
		{
			// Advances even past the end. If pvw() returns 2, the calls return true, true, false,
			// false, and the index climbs each time.
			index++;
			return index < owner.pvw();
		}

		public void Reset()
		{
			index = -1;
		}
		#endregion
	}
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
