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

/// <summary>
/// Works on a caller-supplied byte array. Initialize receives a SecureRandom source. AddPadding is
/// given the array and a starting offset and returns an int. PadCount inspects an array and returns
/// an int.
/// </summary>
internal interface IEncoder
{
    void Initialize(SecureRandom random);
    string GetAlgorithmName();
    int AddPadding(byte[] input, int offset);
    int PadCount(byte[] input);
}

/// <summary>
/// default(TokenType) is None, so a zero-initialised token slot holds None rather than a real kind;
/// Eof, at 12, is the highest value.
/// </summary>
internal enum TokenType : int
{
    None = 0,
    Comment = 1,
    Integer = 2,
    Real = 3,
    String = 4,
    HexString = 5,
    UnicodeString = 6,
    UnicodeHexString = 7,
    Name = 8,
    Operator = 9,
    BeginArray = 10,
    EndArray = 11,
    Eof = 12,
}

/// <summary>
/// ContentArea is 0, so it is the value of any unset field of this type.
/// </summary>
internal enum PageBoxType : int
{
    ContentArea = 0,
    PageArea = 1,
}

/// <summary>
/// Four states numbered 0 to 3; Visible is the default.
/// </summary>
internal enum Visibility : int
{
    Visible = 0,
    Hidden = 1,
    Inactive = 2,
    Invisible = 3,
}

internal sealed class FormContext
{
    internal FieldValue value;
}

internal sealed class ProgressEventArgs2 : EventArgs
{
    private int progress;
}

/// <summary>
/// Only None is declared, so any other number cast to this type has no member name and
/// Enum.IsDefined reports false for it.
/// </summary>
internal enum VerificationOptions : int
{
    None = 0,
}

internal enum ValidationState : int
{
    Unknown = 0,
    Valid = 1,
    Invalid = 2,
}

/// <summary>
/// Handlers receive the sender as a plain object and must cast it themselves.
/// </summary>
internal delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

internal abstract class NullPdfObject
{
    /// <summary>
    /// A static readonly field can only be assigned in a static initializer or static constructor,
    /// so after type initialisation every reader sees the same reference.
    /// </summary>
    public static readonly NullPdfObject Empty;
}

internal sealed class CounterTracker
{
    /// <summary>
    /// Entry is a private nested class, so only CounterTracker's own members can create or read it.
    /// </summary>
    private sealed class Entry
    {
        private int count;
        private bool enabled;
    }
}

internal enum FontSource : int
{
    External = 0,
    TableDirect = 1,
}

internal static class UInt128Math
{
    /// <summary>
    /// Splits a 128-bit unsigned number into two 64-bit halves; the full value is Upper × 2^64 +
    /// Lower. Example: Upper = 1 and Lower = 5 stand for 18446744073709551621.
    /// </summary>
    internal struct UInt128Value
    {
        internal ulong Upper;
        internal ulong Lower;
    }
}

/// <summary>
/// Holds the outcome of checking one signature field. It keeps an overall ValidationState,
/// independent boolean findings, the certificates and chain involved, timestamp data, a signer list
/// and collected ValidationException errors. Only isChecked and page are internal; the class has no
/// constructor or initializers, so every field starts at its type's default.
/// </summary>
internal sealed class FieldValue
{
    /// <summary>
    /// Starts as Unknown, the zero member, until code assigns another state.
    /// </summary>
    private ValidationState state;
    /// <summary>
    /// The signed, covered, modified, trusted, timestamped and revoked flags are independent of one
    /// another and all start false.
    /// </summary>
    private bool isSigned;
    private bool isCovered;
    private bool isModified;
    private bool isTrusted;
    private bool isTimestamped;
    private bool isRevoked;
    private SignatureState signatureState;
    private SignatureHandler handler;
    private CertificateChain chain;
    private string reason;
    private VerificationOptions options;
    private X509Certificate2Collection certificates;
    private TimestampInfo timestamp;
    /// <summary>
    /// Starts null, so code that records an error must create the list first.
    /// </summary>
    private List<ValidationException> errors;
    private string message;
    internal bool isChecked;
    internal PageReference page;
    private FieldValueOptions settings;
    private List<SignerInfo> signers;
    private SignatureAppearance appearance;
}

internal interface IByteSource
{
    byte GetByte(int index);
}

/// <summary>
/// Returns a Task so each handler can be awaited; when several handlers are combined into one
/// multicast delegate, invoking it returns only the last handler's Task.
/// </summary>
internal delegate Task AsyncEventHandler(object sender, AsyncEventArgs e);

internal enum ResourceKind : int
{
    Dimensions = 0,
    Font = 1,
    Colorant = 2,
    Thumbnail = 3,
    Job = 4,
}

internal sealed class ImageInfo2
{
    public string name;
    public int width;
    public int height;
    public int bitsPerComponent;
    public byte[] data;
}

/// <summary>
/// All three switches start false because the class has no initializers.
/// </summary>
internal sealed class FieldValueOptions
{
    private bool includeChain;
    private bool validateTimestamp;
    private bool checkRevocation;
}

/// <summary>
/// None is 0 and the default; the four sides take 1 to 4.
/// </summary>
internal enum Edge : int
{
    None = 0,
    Top = 1,
    Bottom = 2,
    Left = 3,
    Right = 4,
}

/// <summary>
/// Has the same fields in the same order as HeaderMetrics, so values can be copied member by
/// member. Caret slope is a rise over run pair; rise 1 with run 0 describes an upright caret.
/// </summary>
internal struct TextMetrics
{
    public float Version;
    public short Ascender;
    public ushort Width;
    public short Descender;
    public ushort Height;
    public short LineGap;
    public short MinLeftBearing;
    public short MinRightBearing;
    public short MaxExtent;
    public short CaretSlopeRise;
    public short CaretSlopeRun;
    public short CaretOffset;
}

/// <summary>
/// Subclasses supply four abstract operations, including a Render overload that takes a rectangle
/// as x, y, width and height. In an override that uses those parameter names, the parameters hide
/// the internal width and height fields, which must then be reached through this.
/// </summary>
internal abstract class Renderer
{
    internal ImageReader3 reader;
    internal int width;
    internal int height;
    public abstract void Render();
    public abstract void Flush();
    public abstract void Reset();
    public abstract void Render(int x, int y, int width, int height);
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
/// Each non-zero member is one bit and members can be ORed. C3_NOTAPPLICABLE is 0 and sets nothing,
/// and C3_ALPHA at 32768 is the top bit of the ushort base. Example: C3_KATAKANA | C3_HALFWIDTH is
/// 80; without a Flags attribute, ToString of 80 prints the number rather than names.
/// </summary>
internal enum CharacterTypeFlags : ushort
{
    C3_DIACRITIC = 2,
    C3_VOWELMARK = 4,
    C3_SYMBOL = 8,
    C3_KATAKANA = 16,
    C3_HIRAGANA = 32,
    C3_HALFWIDTH = 64,
    C3_FULLWIDTH = 128,
    C3_IDEOGRAPH = 256,
    C3_KASHIDA = 512,
    C3_LEXICAL = 1024,
    C3_ALPHA = 32768,
    C3_NOTAPPLICABLE = 0,
}

/// <summary>
/// Declared out of numeric order: Miter is 0, Round is 1 and Bevel is 2. StrokeJoin uses 1 for
/// Bevel and 2 for Round, so casting LineJoin.Round to StrokeJoin yields Bevel; map by member
/// instead.
/// </summary>
internal enum LineJoin : int
{
    Bevel = 2,
    Miter = 0,
    Round = 1,
}

/// <summary>
/// length is a separate int, not derived from data.Length, so code that replaces data must also set
/// length to keep the pair in step.
/// </summary>
internal sealed class GraphicsStateEntry
{
    internal string name;
    internal float opacity;
    internal SoftMask softMask;
    internal BlendGroup blendGroup;
    private byte[] data;
    private int length;
}

internal struct NativeEntry
{
    public NativeValue Value;
    public int Index;
    public uint Flags;
}

/// <summary>
/// The advance width is unsigned and the left side bearing is signed, so a negative bearing places
/// a glyph's leftmost point left of its origin.
/// </summary>
internal sealed class HorizontalMetric
{
    private ushort advanceWidth;
    private short leftSideBearing;
}

/// <summary>
/// The numbers skip 2 and 5, so they are not a dense zero-based index; an array indexed by this
/// enum needs seven slots, or code should look values up by member.
/// </summary>
internal enum MeasureUnit : int
{
    Inch = 0,
    Pica = 1,
    Point = 3,
    Centimeter = 4,
    Millimeter = 6,
}

/// <summary>
/// glyphs is a Dictionary keyed by GlyphKey, so GlyphKey's Equals and GetHashCode decide whether a
/// lookup finds a cached glyph.
/// </summary>
internal sealed class GlyphCache
{
    private GlyphRun[] runs;
    private float scale;
    private Dictionary<GlyphKey, GlyphData> glyphs;
}

/// <summary>
/// Starts with exactly the fields of BitBltRecord in the same order, then adds the mask origin, the
/// mask usage, and the offset and size of the mask bitmap header and bits. Each offset and size
/// pair locates a block inside the record's bytes, and only the two bit sizes are uint.
/// </summary>
internal struct MaskBltRecord
{
    public Rect2 Bounds;
    public int DestX;
    public int DestY;
    public int DestWidth;
    public int DestHeight;
    public RasterOperation RasterOperation;
    public int SourceX;
    public int SourceY;
    public AffineMatrix SourceTransform;
    public int SourceBackgroundColor;
    public int SourceUsage;
    public int SourceBitmapInfoOffset;
    public int SourceBitmapInfoSize;
    public int SourceBitsOffset;
    public uint SourceBitsSize;
    public int MaskX;
    public int MaskY;
    public int MaskUsage;
    public int MaskBitmapInfoOffset;
    public int MaskBitmapInfoSize;
    public int MaskBitsOffset;
    public uint MaskBitsSize;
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

internal enum DockStyle : int
{
    None = 0,
    Bottom = 1,
    Top = 2,
    Left = 3,
    Right = 4,
    Fill = 5,
}

internal enum VerticalAlignment : int
{
    Top = 0,
    Middle = 1,
    Bottom = 2,
}

/// <summary>
/// The low three bits, taken with PathTypeMask (7), give the point kind, while DashMode, PathMarker
/// and CloseSubpath are flags above that mask. Example: a type byte of 131 masks to 3, a Bezier
/// point, and 131 &amp; 128 is non-zero, so it closes its subpath. Bezier3 and Bezier share 3, so
/// ToString of 3 may print either name.
/// </summary>
internal enum PathPointType : int
{
    Start = 0,
    Line = 1,
    Bezier3 = 3,
    Bezier = 3,
    PathTypeMask = 7,
    DashMode = 16,
    PathMarker = 32,
    CloseSubpath = 128,
}

/// <summary>
/// Size is the first field and Filler is a single byte between TextMetrics and PanoseNumber.
/// FamilyName, FaceName, StyleName and FullName are held as nint values, not strings, so reading a
/// name needs an explicit conversion.
/// </summary>
internal struct OutlineTextMetric
{
    public uint Size;
    public NativeTextMetric TextMetrics;
    public byte Filler;
    public Panose PanoseNumber;
    public uint Selection;
    public uint Type;
    public int CharSlopeRise;
    public int CharSlopeRun;
    public int ItalicAngle;
    public uint EmSquare;
    public int Ascent;
    public int Descent;
    public uint LineGap;
    public uint CapEmHeight;
    public uint XHeight;
    public Rect2 FontBox;
    public int MacAscent;
    public int MacDescent;
    public uint MacLineGap;
    public uint MinimumPpem;
    public PackedSize SubscriptSize;
    public PackedSize SubscriptOffset;
    public PackedSize SuperscriptSize;
    public PackedSize SuperscriptOffset;
    public uint StrikeoutSize;
    public int StrikeoutPosition;
    public int UnderscoreSize;
    public int UnderscorePosition;
    public nint FamilyName;
    public nint FaceName;
    public nint StyleName;
    public nint FullName;
}

/// <summary>
/// count is a ushort, so it can record at most 65535 entries no matter how long keys is. Abstract:
/// how its records are read and written is not known, and nothing creates one.
/// </summary>
internal abstract class PositionRecordWriter : RecordWriterBase
{
    private PositionKey[] keys;
    private ushort count;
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

internal struct SizedEntry
{
    public PackedSize Size;
    public int Index;
}

/// <summary>
/// The order differs from NativeHatchStyle: Horizontal is 2 here, while NativeHatchStyle uses 0 for
/// HS_HORIZONTAL and 2 for HS_FDIAGONAL. A plain integer cast would therefore turn Horizontal into
/// a forward diagonal, so map by member.
/// </summary>
internal enum HatchStyle : int
{
    BackwardDiagonal = 0,
    ForwardDiagonal = 1,
    Horizontal = 2,
    Vertical = 3,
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

/// <summary>
/// The members are numbered in alphabetical order of their names, so the numbers carry no geometric
/// meaning; BottomLeftCornerOfPage is the default.
/// </summary>
internal enum PageFitMode : int
{
    BottomLeftCornerOfPage = 0,
    BottomRightCornerOfPage = 1,
    CenteredOnPage = 2,
    CropPage = 3,
    FitToPage = 4,
    FitToPageAndMaintainAspectRatio = 5,
    TopLeftCornerOfPage = 6,
    TopRightCornerOfPage = 7,
}

internal enum InstanceState : int
{
    Instantiated = 0,
    Live = 1,
}

internal struct HandleEntry2
{
    public int Index;
    public int Type;
    public HandleWrapper Handle;
}

internal enum ViewState : int
{
    AppDefault = 0,
    None = 1,
}

/// <summary>
/// Sixteen consecutive values in three groups: 0 to 3 for version 2, 4 to 9 for version 3 and 10 to
/// 15 for version 4. Example: Version3_4Bit is 5, and 5 minus 4 gives index 1 within the version-3
/// group.
/// </summary>
internal enum BitmapVersion : int
{
    Version2_1Bit = 0,
    Version2_4Bit = 1,
    Version2_8Bit = 2,
    Version2_24Bit = 3,
    Version3_1Bit = 4,
    Version3_4Bit = 5,
    Version3_8Bit = 6,
    Version3_16Bit = 7,
    Version3_24Bit = 8,
    Version3_32Bit = 9,
    Version4_1Bit = 10,
    Version4_4Bit = 11,
    Version4_8Bit = 12,
    Version4_16Bit = 13,
    Version4_24Bit = 14,
    Version4_32Bit = 15,
}

internal struct BoundsRecord
{
    public Rect2 Bounds;
}

internal class ViewLayout
{
    private ViewHost host;
    private Rect bounds;
    private CopyableState state;
    internal TextLayoutEngine2 layoutEngine;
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

/// <summary>
/// The values run consecutively from 268435456, so subtracting that base gives 0 to 3 for
/// Rectangle, GraphpicsPath, Empty and Infinity. default(RegionKind) is 0, which matches none of
/// them.
/// </summary>
internal enum RegionKind : int
{
    Rectangle = 268435456,
    GraphpicsPath = 268435457,
    Empty = 268435458,
    Infinity = 268435459,
}

/// <summary>
/// Single-bit values from 256 to 8192 that combine with OR; for example FromSystem | IgnoreInserts
/// is 4608.
/// </summary>
internal enum FormatMessageFlags : int
{
    AllocateBuffer = 256,
    IgnoreInserts = 512,
    FromString = 1024,
    FromHmodule = 2048,
    FromSystem = 4096,
    ArgumentArray = 8192,
}

/// <summary>
/// Both bounds are unsigned 32-bit values, wide enough for any Unicode code point.
/// </summary>
internal sealed class CodeRange
{
    private uint start;
    private uint end;
}

/// <summary>
/// Panose and VendorId are arrays, so a default instance has them null, and copying the struct
/// shares the same array objects rather than duplicating them. UnicodeRange1 to 4 together form a
/// 128-bit range mask, and CodePageRange1 and 2 form a 64-bit one.
/// </summary>
internal struct Os2Metrics
{
    public ushort Version;
    public short AverageCharWidth;
    public ushort WeightClass;
    public ushort WidthClass;
    public short EmbeddingType;
    public short SubscriptXSize;
    public short SubscriptYSize;
    public short SubscriptXOffset;
    public short SubscriptYOffset;
    public short SuperscriptXSize;
    public short SuperscriptYSize;
    public short SuperscriptXOffset;
    public short SuperscriptYOffset;
    public short StrikeoutSize;
    public short StrikeoutPosition;
    public short FamilyClass;
    public byte[] Panose;
    public uint UnicodeRange1;
    public uint UnicodeRange2;
    public uint UnicodeRange3;
    public uint UnicodeRange4;
    public byte[] VendorId;
    public ushort Selection;
    public ushort FirstCharIndex;
    public ushort LastCharIndex;
    public short TypoAscender;
    public short TypoDescender;
    public short TypoLineGap;
    public ushort WinAscent;
    public ushort WinDescent;
    public uint CodePageRange1;
    public uint CodePageRange2;
    public short XHeight;
    public short CapHeight;
    public ushort DefaultChar;
    public ushort BreakChar;
    public ushort MaxContext;
}

internal delegate void FieldWidgetEventHandler(object sender, FieldWidget e);

/// <summary>
/// Holds the same fields that open MaskBltRecord, so code that reads the shared part can treat both
/// records alike.
/// </summary>
internal struct BitBltRecord
{
    public Rect2 Bounds;
    public int DestX;
    public int DestY;
    public int DestWidth;
    public int DestHeight;
    public RasterOperation RasterOperation;
    public int SourceX;
    public int SourceY;
    public AffineMatrix SourceTransform;
    public int SourceBackgroundColor;
    public int SourceUsage;
    public int SourceBitmapInfoOffset;
    public int SourceBitmapInfoSize;
    public int SourceBitsOffset;
    public uint SourceBitsSize;
}

internal sealed class HashTableSection : TableSection
{
    private HashKeyReader[] readers;
    private HashEntry[] entries;
}

/// <summary>
/// HS_CROSS and HS_DIAGCROSS have no counterpart in HatchStyle, so mapping native styles to it must
/// decide what to do with those two.
/// </summary>
internal enum NativeHatchStyle : int
{
    HS_HORIZONTAL = 0,
    HS_VERTICAL = 1,
    HS_FDIAGONAL = 2,
    HS_BDIAGONAL = 3,
    HS_CROSS = 4,
    HS_DIAGCROSS = 5,
}

/// <summary>
/// Nine consecutive values starting at PS_SOLID, which is the default.
/// </summary>
internal enum NativePenStyle : int
{
    PS_SOLID = 0,
    PS_DASH = 1,
    PS_DOT = 2,
    PS_DASHDOT = 3,
    PS_DASHDOTDOT = 4,
    PS_NULL = 5,
    PS_INSIDEFRAME = 6,
    PS_USERSTYLE = 7,
    PS_ALTERNATE = 8,
}

internal sealed class FontErrorCollector : ErrorCollectorBase
{
    private List<FontException> errors;
    private bool hasErrors;
}

internal sealed class LayoutFrame
{
    private LayoutNode owner;
    private FontBase font;
    private LayoutNode content;
    private Thickness padding;
}

internal struct ContentRecord
{
    public PackedSize Size;
    public int Type;
    public int Flags;
    public int Count;
    public Rect2 Bounds;
    public int Reserved;
}

/// <summary>
/// Resolve takes a Type and a context object and returns a plain object, so callers must cast the
/// result to the type they asked for.
/// </summary>
internal interface IServiceResolver
{
    object Resolve(Type type, object context);
}

internal sealed class GlyphLookupTable : TableSection
{
    private ushort[] glyphIds;
    private GlyphLookup[] lookups;
}

internal enum CharacterMapEncoding : int
{
    Unknown = 0,
    Symbol = 1,
    Unicode = 2,
    Macintosh = 3,
    UnicodeUCS4 = 4,
}

internal struct NativeBuffer
{
    public int Size;
    public nint Pointer;
    public int Count;
    public nint Buffer;
    public nint Context;
}


/// <summary>
/// Wraps one NativeObject reference in a struct, so copying a HandleWrapper copies the reference,
/// not the object.
/// </summary>
internal struct HandleWrapper
{
    public NativeObject Value;
}


/// <summary>
/// value is private, so derived classes cannot read or set it and only supply CreateValue.
/// </summary>
internal abstract class CachedProvider
{
    private ProvidedValue value;
    protected abstract ProvidedValue CreateValue();
}

internal enum RevocationCheck : int
{
    Ocsp = 0,
    Crl = 1,
    OcspAndCrl = 2,
    OcspOrCrl = 3,
}

/// <summary>
/// The base type is short, so values of this enum occupy two bytes when stored in a field.
/// </summary>
internal enum IntegerSize : short
{
    Short = 3,
    Long = 4,
}

internal enum SelectionMode : int
{
    Single = 0,
    Multiple = 1,
}

internal enum SignatureStatus : int
{
    Granted = 0,
    GrantedWithMods = 1,
    Rejection = 2,
    Waiting = 3,
    RevocationWarning = 4,
    RevocationNotification = 5,
}

internal enum ArcKind : int
{
    Circle = 0,
    Ellipse = 1,
    Arc = 2,
}

/// <summary>
/// Three points stored in the order start, control, end.
/// </summary>
internal sealed class ThreePointSegment : ShapeSegment
{
    private Vector2D2 start;
    private Vector2D2 control;
    private Vector2D2 end;
}

/// <summary>
/// EvenOdd is 0 and therefore the default.
/// </summary>
internal enum FillRule : int
{
    EvenOdd = 0,
    Nonzero = 1,
}

/// <summary>
/// Init takes a direction flag and key material. Process and Finish each take a slice of input
/// given by offset and length and return a byte array.
/// </summary>
internal interface IBufferedCipher
{
    string GetAlgorithmName();
    void Init(bool forEncryption, KeyMaterial key);
    byte[] Process(byte[] input, int offset, int length);
    byte[] Finish(byte[] input, int offset, int length);
}

internal enum ContentMode : int
{
    Dynamic = 0,
    Static = 1,
}

internal enum PageParity : int
{
    Right = 0,
    Left = 1,
    Even = 2,
}


internal delegate void ChangeEventHandler(object sender, ChangeEventArgs e);

/// <summary>
/// No member is 0, so default(DocumentPermission) has no name and Enum.IsDefined reports false for
/// it.
/// </summary>
internal enum DocumentPermission : int
{
    ForbidChanges = 1,
    AllowFormFill = 2,
    AllowComments = 3,
}

internal interface ILimitedSource
{
    void SetLimit(ItemLimit limit);
    LimitedResult GetResult();
}

internal enum DateKind : int
{
    Date = 0,
    Time = 1,
    DateTime = 2,
}

internal abstract class TextMetricsVisitor
{
    public abstract void Apply(TextMetrics2 metrics);
}

/// <summary>
/// The member names keep their exact casing, so ToString yields strings such as MY and ROOT
/// unchanged.
/// </summary>
internal enum CertificateStore : int
{
    MY = 0,
    ROOT = 1,
    CA = 2,
    SPC = 3,
    TrustedPeople = 4,
    TrustedPublisher = 5,
    AuthRoot = 6,
    AddressBook = 7,
}

/// <summary>
/// Derives from FontException, so a catch for FontException also catches these.
/// </summary>
internal sealed class ValidationException : FontException
{
    private ValidationIssue issue;
}

internal enum XmpSchema : int
{
    DublinCoreSchema = 0,
    BasicSchema = 1,
    RightsManagementSchema = 2,
    BasicJobTicketSchema = 3,
    PagedTextSchema = 4,
    PDFSchema = 5,
    Custom = 6,
}

internal sealed class DoublePoint
{
    private double x;
    private double y;
}

internal delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);

/// <summary>
/// Holds three int arrays and a sorted flag. The flag starts false because the class has no
/// initializers, and nothing here sets it from the arrays' contents.
/// </summary>
internal sealed class IndexMapping : MappingBase
{
    private int[] sourceIndices;
    private int[] targetIndices;
    private int[] lengths;
    private bool sorted;
}

internal interface GlyphBase
{
    float GetWidth();
    float GetHeight();
}

/// <summary>
/// GetFontName is overloaded: without arguments it returns a string, and with a bool it returns a
/// FontBase. GetBackgroundColor has a nullable return, so callers must handle the case where it has
/// no value.
/// </summary>
internal interface ITextStyle : IBinding
{
    string GetFontName();
    float GetFontSize();
    float GetLineHeight();
    float GetLetterSpacing();
    float GetWordSpacing();
    float GetIndent();
    float GetBaselineShift();
    float GetScale();
    FontBase GetFontName(bool embed);
    ColorValue GetColor();
    ColorValue? GetBackgroundColor();
    LayoutData GetLayoutData();
    int GetWeight();
    int GetStyle();
    int GetDecoration();
}

/// <summary>
/// Every member is a read-only property or a getter, so through this interface the settings can be
/// read but not changed.
/// </summary>
internal interface IHtmlRenderSettings : IRenderSettings
{
    int WebPageWidth
    {
        get;
    }
    int WebPageHeight
    {
        get;
    }
    bool WebPageFixedSize
    {
        get;
    }
    PageMargins GetMargins();
    bool AllowContentHeightResize
    {
        get;
    }
    bool FitWideContent
    {
        get;
    }
    bool ManagedContentTrimming
    {
        get;
    }
    RenderMode GetRenderMode();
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
    LocaleVariants GetAssets(DocumentSource source);
    LocaleVariants GetAssets(PdfDocument2 document);
}

/// <summary>
/// SetKeys has two overloads: one takes NodeKey[] and the other float[], the same type GetValues
/// returns.
/// </summary>
internal interface INodeKeyList
{
    NodeKey[] GetKeys();
    void SetKeys(NodeKey[] keys);
    float[] GetValues();
    void SetKeys(float[] values);
}

internal struct HeaderMetrics
{
    public float Version;
    public short Ascender;
    public ushort Width;
    public short Descender;
    public ushort Height;
    public short LineGap;
    public short MinLeftBearing;
    public short MinRightBearing;
    public short MaxExtent;
    public short CaretSlopeRise;
    public short CaretSlopeRun;
    public short CaretOffset;
}

/// <summary>
/// Uses the same numbers as FontStyleFlags2, so a cast between the two keeps the meaning. Without a
/// Flags attribute, though, ToString of 3 prints "3".
/// </summary>
internal enum FontStyle : int
{
    Regular = 0,
    Bold = 1,
    Italic = 2,
    Underline = 4,
    Strikeout = 8,
}

/// <summary>
/// All three are signed ints, so a checksum above int.MaxValue is stored as a negative number.
/// Comparing it with a sum computed as uint needs an unchecked cast.
/// </summary>
internal struct TableHeader
{
    public int Offset;
    public int Length;
    public int Checksum;
}

internal enum VerticalPosition : int
{
    Top = 0,
    Middle = 1,
    Bottom = 2,
}

internal enum AnchorPosition2 : int
{
    Top = 0,
    TopLeft = 1,
    TopRight = 2,
    Center = 3,
    Bottom = 4,
    BottomLeft = 5,
    BottomRight = 6,
    Left = 7,
    Right = 8,
    None = 9,
}

/// <summary>
/// Values 0 to 7 line up with the first name IDs of the OpenType name table.
/// </summary>
internal enum FontNameRecord : int
{
    Copyright = 0,
    FontFamily = 1,
    FontSubFamily = 2,
    FontIdentifier = 3,
    FontName = 4,
    Version = 5,
    PostScriptName = 6,
    Trademark = 7,
}

internal sealed class AnnotationEventArgs : EventArgs
{
    private Annotation annotation;
}

internal enum FontPlatform : int
{
    Apple = 0,
    Microsoft = 4,
    Trimmed = 6,
    MicrosoftExt = 12,
}

/// <summary>
/// Every field is public and mutable; Line and EndsLine place the word within its line sequence.
/// </summary>
internal sealed class WordBox
{
    public int Index;
    public string Text;
    public float X;
    public float Y;
    public float Width;
    public float Height;
    public string FontName;
    public float FontSize;
    public int Line;
    public bool EndsLine;
}

internal enum CompressionLevel : int
{
    NoCompression = 0,
    Normal = 1,
    Best = 2,
}

internal sealed class TextOption : OptionBase
{
    private string text;
    private bool enabled;
    private int index;
}

internal enum GroupAlignment : int
{
    CenterGroup = 0,
    Center = 1,
    Left = 2,
    Right = 3,
}

internal enum AutoFitMode : sbyte
{
    NotDefined = 0,
    TextShapeAutoFit = 1,
    NormalAutoFit = 2,
    NoAutoFit = 3,
}

/// <summary>
/// Eighteen consecutive members from 0 to 17 on an sbyte base.
/// </summary>
internal enum UnderlineStyle : sbyte
{
    None = 0,
    Single = 1,
    Double = 2,
    Dash = 3,
    DashDotDotHeavy = 4,
    DashDotHeavy = 5,
    DashedHeavy = 6,
    DashLong = 7,
    DashLongHeavy = 8,
    DotDash = 9,
    DotDotDash = 10,
    Dotted = 11,
    DottedHeavy = 12,
    Heavy = 13,
    Wave = 14,
    WavyDouble = 15,
    WavyHeavy = 16,
    Words = 17,
}

internal enum LineStyle : int
{
    None = 0,
    Solid = 1,
    Dash = 2,
    DashDot = 3,
    DashDotDot = 4,
    DashLongDash = 5,
    DashLongDashDot = 6,
    RoundDot = 7,
    SquareDot = 8,
    SystemDashDot = 9,
    Dot = 10,
}

/// <summary>
/// Declared out of numeric order, with Bulleted 1, Numbered 2, Picture 3 and None 4. NotDefined is
/// 0 and the default, and it is a different value from None.
/// </summary>
internal enum ListType : sbyte
{
    NotDefined = 0,
    None = 4,
    Numbered = 2,
    Picture = 3,
    Bulleted = 1,
}

internal enum ParagraphAlignment : sbyte
{
    None = 0,
    Left = 1,
    Center = 2,
    Right = 3,
    Justify = 4,
    Distributed = 5,
    JustifyLow = 6,
    ThaiDistributed = 7,
}

internal enum ValueUnit : int
{
    None = 0,
    Points = 1,
    Percentage = 2,
}

internal sealed class TileRegion
{
    private TileSource source;
    private int x;
    private int y;
    private int width;
    private int height;
}

internal interface ControlBase3
{
    bool Matches(ControlBase3 other);
    Resources GetResources();
    void SetResources(Resources resources);
}

internal enum NearFarAlignment : int
{
    Near = 0,
    Center = 1,
    Far = 2,
}

internal enum StrokeJoin : int
{
    Miter = 0,
    Bevel = 1,
    Round = 2,
    MiterClipped = 3,
}

internal abstract class PropertyAccessor
{
    internal abstract void SetValue(PropertyOwner owner, string value);
    internal abstract void AppendValue(PropertyOwner owner, string value);
    internal abstract string SetValue(PropertyOwner owner);
}

/// <summary>
/// The numbers are not contiguous (DashLong is 39, WavyDouble 43), so iterate with Enum.GetValues
/// rather than a numeric range. Any use of DotDot compiles with an obsolete warning.
/// </summary>
internal enum TextUnderline : int
{
    None = 0,
    Single = 1,
    Words = 2,
    Double = 3,
    Dotted = 4,
    [Obsolete("This enumeration option has been deprecated. On using this enumeration, None style will be set instead of DotDot.")]
    DotDot = 5,
    Thick = 6,
    Dash = 7,
    DashLong = 39,
    DotDash = 9,
    DotDotDash = 10,
    Wavy = 11,
    DottedHeavy = 20,
    DashHeavy = 23,
    DashLongHeavy = 55,
    DotDashHeavy = 25,
    DotDotDashHeavy = 26,
    WavyHeavy = 27,
    WavyDouble = 43,
}

internal interface INodeVisitor
{
    void Visit(NodeKey key);
    void Visit(AssetIndex assets);
    void Visit(NodeGroup group);
}

internal enum RepeatPosition : int
{
    After = 0,
    Before = 1,
    Repeat = 2,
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

/// <summary>
/// ReadUShort returns int, which holds the whole 0 to 65535 range without a sign problem. Read
/// comes in two forms, with and without a count, and both return int.
/// </summary>
internal interface IBinaryReader
{
    int Read();
    byte ReadByte();
    byte PeekByte();
    short ReadShort();
    int ReadUShort();
    int ReadInt();
    long ReadLong();
    long ReadULong();
    float ReadFloat();
    double ReadDouble();
    int Read(int count);
}

internal interface INodeValueHolder
{
    bool Matches(INodeValueHolder other);
    NodeValue GetValue();
    void SetValue(NodeValue value);
}

internal enum EncodingScheme : int
{
    Auto = 0,
    ASCII = 1,
    ASCIINumeric = 2,
    Base256 = 3,
}

/// <summary>
/// In OpenType the platform and encoding IDs together identify a cmap subtable, and offset is its
/// byte position from the start of the cmap table.
/// </summary>
internal sealed class CmapEncodingRecord
{
    private ushort platformId;
    private ushort encodingId;
    private uint offset;
}

internal sealed class StreamDecoder : DecoderBase
{
    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder these fields, so this struct cannot be marshaled to
    /// native code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct ReadState
    {
        public bool Completed;
        public byte[] Buffer;
        public Action<int> Callback;
        public Stream Stream;
    }
}

/// <summary>
/// Apply is overloaded for every graphics setting, but Release exists only for pen, brush and path.
/// </summary>
internal interface IShapeWriter
{
    void Apply(PenInfo pen);
    void Apply(BrushInfo brush);
    void Apply(PathInfo path);
    void Apply(GradientInfo gradient);
    void Apply(LineStyle style);
    void Release(PenInfo pen);
    void Release(BrushInfo brush);
    void Release(PathInfo path);
    void Apply(ShadowInfo shadow);
    void Apply(TransformInfo transform);
    void Apply(double value);
}

internal interface IRenderOptions
{
    void Configure(bool enabled);
    void Configure(RenderCallback callback);
    bool GetEnabled();
    void SetEnabled(bool enabled);
    bool GetVisible();
    void SetVisible(bool visible);
    void Configure(ImageOptions options);
    void Configure(FontOptions options);
}

/// <summary>
/// SetIdentifier accepts either a string or a uint, and there is no matching getter for the
/// identifier.
/// </summary>
internal interface IDocumentInfo
{
    void SetIdentifier(string identifier);
    string GetTitle();
    void SetTitle(string title);
    string GetAuthor();
    void SetAuthor(string author);
    string GetSubject();
    void SetSubject(string subject);
    void SetIdentifier(uint identifier);
}

internal interface IEquationHandler : IEquationContext
{
    void Add(EquationNode node);
}

internal interface Item
{
    void Add(NodeKey key);
}

/// <summary>
/// Sinks can be reached by index through the indexer, or by colour scheme with or without an index.
/// </summary>
internal interface IEquationSinkList : IListener, IEquationContext
{
    IEquationSink this[int index]
    {
        get;
    }
    IEquationSink GetSink(int index, ColorScheme3 scheme);
    IEquationSink GetSink(ColorScheme3 scheme);
}

internal interface IToggle
{
    void SetEnabled(bool enabled);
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

/// <summary>
/// A default instance has Enabled false and every edge and size at zero. Width and Height are
/// stored apart from the four edges, and nothing here derives one from the other.
/// </summary>
internal struct ClipState
{
    internal bool Enabled;
    internal int Left;
    internal int Top;
    internal int Right;
    internal int Bottom;
    internal int Width;
    internal int Height;
}

