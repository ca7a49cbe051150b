#pragma warning disable 1591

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
