#pragma warning disable 1591

internal sealed partial class CacheKey2 {
    /// <summary>
    /// Part of the key's identity: Equals and GetHashCode both take this flag into account along
    /// with Artifact.
    /// </summary>
    internal bool IsEnabled;
    internal OctetStringValue Artifact;

    internal CacheKey2(bool isEnabled, OctetStringValue artifact) {
        IsEnabled = isEnabled;
        Artifact = artifact;
    }

    /// <summary>
    /// Uses the artifact's hash and complements it when the key is disabled. For example, an
    /// artifact hash of 5 gives 5 when enabled and ~5 = -6 when disabled, so keys that differ only
    /// in the flag usually fall into different buckets.
    /// </summary>
    public override int GetHashCode() {
        int hash = GetArtifact().GetHash();
        if (!GetIsEnabled()) {
            return ~hash;
        }
        return hash;
    }

    /// <summary>
    /// Two keys are equal only when their artifacts are equal and their flags match; null or an
    /// object of another type gives false.
    /// </summary>
    public override bool Equals(object obj) {
        CacheKey2 other = obj as CacheKey2;
        if (other == null) {
            return false;
        }
        return GetArtifact().Equals(other.GetArtifact()) && GetIsEnabled() == other.GetIsEnabled();
    }
}

/// <summary>
/// Holds the state flags and helpers of a session; all flags start false and loadState starts at
/// LoadState.None.
/// </summary>
internal sealed class Session2 : ColumnSpecBase {
    private bool isInitialized;
    private bool isModified;
    private bool isReadOnly;
    private bool isLoading;
    private bool isClosing;
    private bool isDisposed;
    private PageMode pageMode;
    private ProjectModel projectModel;
    private AnnotationBuilder annotationBuilder;
    private ViewState viewState;
    /// <summary>
    /// Created per instance by the field initializer, so every session has its own bag whichever
    /// constructor runs.
    /// </summary>
    private PropertyBag properties = new PropertyBag();
    private LoadState loadState = LoadState.None;

    /// <summary>
    /// Leaves annotationBuilder null; only the other constructor sets it.
    /// </summary>
    internal Session2() {
    }

    /// <summary>
    /// Requires a builder and throws ArgumentNullException for null, so sessions built this way
    /// always have an annotation builder.
    /// </summary>
    internal Session2(AnnotationBuilder builder) {
        if (builder == null) {
            throw new System.ArgumentNullException(StringLookup.Get(-1029569946));
        }
        annotationBuilder = builder;
    }
}

internal sealed class ArgumentBinding : IdentifiedValue {
    private ValueWrapper2 value;
    private ByteStringValue bytes;

    /// <summary>
    /// Reads a node list whose first item is always wrapped as the value. A byte string is parsed
    /// from the second item only when the list has exactly two items. With one item bytes stays
    /// null, and with three or more items nothing after the first is read.
    /// </summary>
    private ArgumentBinding(NodeList items) {
        NodeFactory factory = new NodeFactory();
        value = new ValueWrapper2(factory.Create((object)items[0]));
        if (items.GetCount() == 2) {
            ByteStringValue parser = new ByteStringValue();
            // The second item is cast to TaggedObject, so a second item of another type makes this
            // cast throw.
            bytes = parser.FromTagged((TaggedObject)(object)items[1], true);
        }
    }

    /// <summary>
    /// SEQUENCE { value, [0] EXPLICIT bytes OPTIONAL }.
    /// </summary>
    public override EncodedValue2 Identity() {
        return NodeList.Of(value, bytes == null ? null : new ContextValue(true, 0, bytes));
    }
}

internal sealed class Triple : IdentifiedValue {
    private ObjectIdentifier first;
    private ObjectIdentifier second;
    private ObjectIdentifier third;

    /// <summary>
    /// Only the first two identifiers are required and each null one throws NullReferenceException;
    /// the third may be null and is stored as given.
    /// </summary>
    public Triple(ObjectIdentifier first, ObjectIdentifier second, ObjectIdentifier third) {
        if (first == null) {
            throw new System.NullReferenceException(StringLookup.Get(-1029550441));
        }
        if (second == null) {
            throw new System.NullReferenceException(StringLookup.Get(-1029550457));
        }
        this.first = first;
        this.second = second;
        this.third = third;
    }
}

/// <summary>
/// Holds text style options: underline flag, font names, outline style and width, and a rounding
/// mode that starts at RoundingMode.Round while the other fields take their type defaults.
/// </summary>
internal sealed class TextStyle4 : AnnotationBase {
    internal bool IsUnderlined;
    internal string FontName;
    internal string FontFamilyName;
    private OutlineStyle outlineStyle;
    private RoundingMode roundingMode = RoundingMode.Round;
    private float outlineWidth;

    public TextStyle4() {
    }
}

internal sealed class StatusMessage : MessageBase {
    public override string ToString() {
        return StringLookup.Get(-1029504899);
    }
}

/// <summary>
/// Holds a name with either a string array or a byte array; each constructor sets only one of them
/// and leaves the other null.
/// </summary>
internal sealed class ResourceEntry2 {
    private string name;
    private string[] values;
    private byte[] bytes;

    public ResourceEntry2(string name, string[] values) {
        this.name = name;
        this.values = values;
    }

    internal ResourceEntry2(string name, byte[] bytes) {
        this.name = name;
        this.bytes = bytes;
    }
}

internal sealed partial class FixedPointNumber {
    /// <summary>
    /// Stored as a whole number, with scale giving the count of binary fraction digits used when
    /// the value is printed.
    /// </summary>
    private readonly BigNumber2 value;
    private readonly int scale;

    /// <summary>
    /// Scale must be zero or more; a negative scale throws ArgumentException, while zero means the
    /// value is printed as a plain integer.
    /// </summary>
    public FixedPointNumber(BigNumber2 value, int scale) {
        if (scale < 0) {
            throw new System.ArgumentException(StringLookup.Get(-1029530658));
        }
        this.value = value;
        this.scale = scale;
    }

    /// <summary>
    /// Prints the integer part, a dot, and exactly scale fraction digits taken from
    /// fraction.ToString(2), padded with leading zeros. For example, with scale 2 and value 13, if
    /// Floor yields 3 then fraction = 13 - (3 &lt;&lt; 2) = 1, printed "1" and padded to "01",
    /// giving "3.01".
    /// </summary>
    public override string ToString() {
        if (scale == 0) {
            return value.ToString();
        }
        BigNumber2 floor = Floor();
        BigNumber2 fraction = value.Subtract(floor.ShiftLeft(scale));
        // For negative values the fraction is taken as its complement against 1 << scale. For
        // example, with scale 2 and value -13, if Floor yields -4 then fraction = -13 + 16 = 3 and
        // becomes 4 - 3 = 1.
        if (value.GetSign() < 0) {
            fraction = BigNumber2.One.ShiftLeft(scale).Subtract(fraction);
        }
        // A negative integer part with a non-zero fraction is moved up by one, so the -4 in the
        // example above becomes -3 and the text reads "-3.01".
        if (floor.GetSign() == -1 && !fraction.Equals(BigNumber2.Zero)) {
            floor = floor.Add(BigNumber2.One);
        }
        string integerText = floor.ToString();
        char[] fractionChars = new char[scale];
        string fractionBits = fraction.ToString(2);
        int bitCount = fractionBits.Length;
        // Number of leading zeros needed so that the fraction digits fill exactly scale
        // characters, e.g. 2 - 1 = 1 for the digits "1".
        int padding = scale - bitCount;
        for (int i = 0; i < padding; i++) {
            fractionChars[i] = '0';
        }
        for (int j = 0; j < bitCount; j++) {
            fractionChars[padding + j] = fractionBits[j];
        }
        string fractionText = new string(fractionChars);
        System.Text.StringBuilder builder = new System.Text.StringBuilder(integerText);
        builder.Append('.');
        builder.Append(fractionText);
        return builder.ToString();
    }

    /// <summary>
    /// Equal only when both the raw value and the scale match, so the same amount stored at
    /// different scales counts as different.
    /// </summary>
    public override bool Equals(object obj) {
        if ((object)this == obj) {
            return true;
        }
        FixedPointNumber other = obj as FixedPointNumber;
        if (other == null) {
            return false;
        }
        return value.Equals(other.value) && scale == other.scale;
    }

    /// <summary>
    /// XORs the value's hash with the scale, so equal numbers always hash alike, as Equals
    /// requires.
    /// </summary>
    public override int GetHashCode() {
        return value.GetHashCode() ^ scale;
    }
}

/// <summary>
/// Keeps the item owner passed in at construction and nothing else.
/// </summary>
internal sealed class LayerWrapper : LayerBase2, IStyleSource {
    private ItemOwner owner;

    internal LayerWrapper(ItemOwner owner) {
        this.owner = owner;
    }
}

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
}

internal sealed partial class LayoutBox : BoxBase {
    /// <summary>
    /// The links make a two-way tree: each box points to its parent, its first and last child, and
    /// its neighbours on either side, so all of them must be updated together when boxes are
    /// inserted or removed.
    /// </summary>
    public LayoutBox Parent;
    public LayoutBox FirstChild;
    public LayoutBox NextSibling;
    public LayoutBox PreviousSibling;
    public LayoutBox LastChild;
    public DrawingSurface StartAnchor;
    public DrawingSurface EndAnchor;
    /// <summary>
    /// Starts at -1 unless set later.
    /// </summary>
    public float Priority = -1f;
    public float Weight;

    public LayoutBox() {
    }

    /// <summary>
    /// Passes position, size, kind and the opening and closing drawing primitives to the base
    /// class, then runs Initialize once that base state is in place.
    /// </summary>
    internal LayoutBox(int x, int y, int width, int height, int kind, DrawingPrimitive[] openPrimitives, DrawingPrimitive[] closePrimitives) : base(x, y, width, height, kind, openPrimitives, closePrimitives) {
        Initialize();
    }
}

internal sealed class IndexedTable : ActionBase {
    private System.Collections.Generic.IDictionary<int, int[]> index;

    /// <summary>
    /// Creates the empty index before calling BuildIndex, so the dictionary already exists when the
    /// index is built from the values the base class received.
    /// </summary>
    internal IndexedTable(LayoutBlockBase block, int id, int[] values) : base(block, id, values) {
        index = new System.Collections.Generic.Dictionary<int, int[]>();
        BuildIndex();
    }
}

internal sealed class DocumentInfo {
    private string name;
    private string title;
    private ArchiveCipher cipher;
    internal bool IsCompressed;
    internal bool IsHidden;
    internal ChannelInfo Channel;

    /// <summary>
    /// Starts with an empty name and title rather than null, and each document gets its own new
    /// cipher.
    /// </summary>
    public DocumentInfo() {
        name = string.Empty;
        title = string.Empty;
        cipher = new ArchiveCipher();
    }
}

internal sealed partial class ShapeElement : ShapeBase2 {
    /// <summary>
    /// NaN until an angle is set.
    /// </summary>
    private double angle = double.NaN;
    private int index;
    private ShapeLayer layer;
    /// <summary>
    /// Starts with a zero margin on all four sides.
    /// </summary>
    private Thickness margin = new Thickness(0f, 0f, 0f, 0f);
    private StyledText styledText = new StyledText();
    private string text = string.Empty;
    private string tooltip = string.Empty;
    internal TextElement Element;

    /// <summary>
    /// Takes its size from the asset and otherwise matches the other constructor: height first,
    /// then width, then text, left alignment, and 3 units of padding on the left and right.
    /// </summary>
    public ShapeElement(string text, AssetIndex asset) {
        SetHeight(asset.GetHeight());
        SetWidth(asset.GetWidth());
        SetText(text);
        SetAlignment(TextAlignment.Left);
        GetPadding().SetLeft(3f);
        GetPadding().SetRight(3f);
    }

    /// <summary>
    /// Sets the given size and text, aligns left, and pads 3 units on each side while leaving top
    /// and bottom padding unchanged.
    /// </summary>
    public ShapeElement(string text, float width, float height) {
        SetHeight(height);
        SetWidth(width);
        SetText(text);
        SetAlignment(TextAlignment.Left);
        GetPadding().SetLeft(3f);
        GetPadding().SetRight(3f);
    }
}

internal sealed class ImageLoader {
    private Bitmap bitmap;
    private AttributeSet attributes;
    private RenderContext3 context;
    private ResourceLoader3 resourceLoader;

    /// <summary>
    /// Reads the context value as a node list; a value of another type gives null to AttributeSet.
    /// A bitmap is built from the attribute data's octets only when that data value is not null,
    /// otherwise bitmap stays null. A non-null data value that is not an OctetStringValue makes the
    /// cast throw.
    /// </summary>
    internal ImageLoader(RenderContext3 context) {
        this.context = context;
        attributes = new AttributeSet(this.context.GetValue() as NodeList);
        if (attributes.GetData().GetValue() != null) {
            bitmap = new Bitmap(((OctetStringValue)attributes.GetData().GetValue()).GetOctets());
        }
    }
}
