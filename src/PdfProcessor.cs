/*
 * Defines the shared vocabulary of a PDF generation pipeline and carries no behaviour of its own.
 * It has enumerations for rendering, font, form, annotation, signature and e-invoice options. It
 * has interfaces that keep parsers, ciphers, writers and style providers apart from their
 * implementations. It also has plain records that mirror font tables and Windows metafile
 * structures. Several enumerations have a native or alternate counterpart whose numeric order
 * differs, so convert between them by member name, never by integer cast. Bit-valued enumerations
 * are combined with bitwise OR and tested with AND.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

internal sealed class FormContext
{
    internal FieldValue value;
}

/// <summary>
/// Five pointer–length pairs follow the header fields, each pointer held as nint with its uint
/// length beside it, and Start and End are NamedDestination values around them. A C# struct is laid
/// out sequentially by default, so the declaration order is the memory order if the struct crosses
/// into native code.
/// </summary>
internal struct NativeBufferInfo2
{
    public uint Size;
    public uint Flags;
    public nint Handle;
    public NamedDestination Start;
    public nint FirstPointer;
    public uint FirstLength;
    public nint SecondPointer;
    public uint SecondLength;
    public nint ThirdPointer;
    public uint ThirdLength;
    public nint FourthPointer;
    public uint FourthLength;
    public nint FifthPointer;
    public uint FifthLength;
    public uint Options;
    public NamedDestination End;
    public nint Reserved;
}

/// <summary>
/// Derived loaders must implement a getter and a setter for each of two value lists, and nothing
/// here links the two lists.
/// </summary>
internal abstract class ValueListLoader : ResourceLoader
{
    internal abstract ValueList GetFirstValues();
    internal abstract void SetFirstValues(ValueList values);
    internal abstract ValueList GetSecondValues();
    internal abstract void SetSecondValues(ValueList values);
}

internal sealed class TextStampInfo
{
    private string text;
    private string fontName;
    private Rect bounds;
    private string format;
    private string url;
    private string target;
    private int pageIndex;
    private FloatPoint location;
    private DocumentRenderer renderer;
    private float width;
    private float height;
    private int rotation;
    private float opacity;
}

/// <summary>
/// Abstract: what its Execute does is not known, and nothing creates one.
/// </summary>
internal abstract class BytePairOperation : PaintOperation
{
    private byte high;
    private byte low;

    protected BytePairOperation(OwnerControl owner, long id) : base(owner, id)
    {
    }
}

internal struct HandleEntry2
{
    public int Index;
    public int Type;
    public HandleWrapper Handle;
}

internal class ViewLayout
{
    private ViewHost host;
    private Rect bounds;
    private CopyableState state;
    internal ContentGraphics layoutEngine;
}

/// <summary>
/// Four dictionaries keyed by ViewHost keep one Drawable per host for the normal, rollover, down
/// and disabled looks, so ViewHost equality decides whether a host finds its entry. Twelve single
/// fields hold shared drawables, including checked and unchecked variants of the normal, rollover
/// and down looks.
/// </summary>
internal class DrawableCache
{
    private Dictionary<ViewHost, Drawable> normalViews;
    private Dictionary<ViewHost, Drawable> rolloverViews;
    private Dictionary<ViewHost, Drawable> downViews;
    private Dictionary<ViewHost, Drawable> disabledViews;
    private Drawable background;
    private Drawable border;
    private Drawable normal;
    private Drawable rollover;
    private Drawable down;
    private Drawable disabled;
    private Drawable checkedNormal;
    private Drawable checkedRollover;
    private Drawable checkedDown;
    private Drawable uncheckedNormal;
    private Drawable uncheckedRollover;
    private Drawable uncheckedDown;
    private DrawingContext context;
    internal RectangleInset document;
}

internal sealed class TextBlock2
{
    private string text;
    private FontBase font;
    private LayoutData layout;
    private AssetIndex assets;
    private Rect bounds;
    private float size;
    private TokenSplitter splitter;
    private bool wrap;
    private int lineCount;
    internal bool isVisible;
}

internal delegate void FieldWidgetEventHandler(object sender, FieldWidget e);

internal sealed class LayoutFrame
{
    private BrushBase owner;
    private FontBase font;
    private BrushBase content;
    private Thickness padding;
}




/// <summary>
/// GetAssets has four overloads, and the one that takes an AssetIndex returns void rather than a
/// result.
/// </summary>
internal interface SourceDocument : IBinding
{
    AssetIndex GetAssets();
    void GetAssets(AssetIndex assets);
    RectangleInset GetInsets();
    FloatPoint GetOrigin();
    AssetIndex GetDefaultAssets();
    DocumentEngine GetAssets(DocumentSource source);
    DocumentEngine GetAssets(LoadedPdfDocument document);
}

internal sealed class AnnotationEventArgs : EventArgs
{
    private Annotation annotation;
}

/// <summary>
/// count is a ushort, so it can record at most 65535 entries.
/// </summary>
internal sealed class TableLayout : TableBase
{
    private TableLayoutEntry[] entries;
    private ushort count;
}

internal sealed class DashedShapeOptions : ShapeOptions
{
    private float[] pattern;

    /// <summary>
    /// Takes the dash pattern (a float array).
    /// </summary>
    public override void Kind(object value)
    {
        pattern = (float[])value;
    }
}

internal interface IEquationHandler : IEquationContext
{
    void Add(ProxyBase node);
}

internal interface IEquationElement : IEquationSink, IEquationContext
{
    EquationLayout GetLayout();
    void Apply(bool autoSize);
    void Apply(EquationSet equations);
}

/// <summary>
/// The class has no initializers, so positions and counts start at zero and source and buffer start
/// null.
/// </summary>
internal sealed class BitSourceReader
{
    private int position;
    private int bitOffset;
    private int bitCount;
    private BitSource source;
    private byte[] buffer;
    private int length;
}

