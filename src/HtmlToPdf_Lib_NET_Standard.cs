/// <summary>
/// Holds unrelated internal building blocks that do not call one another. RasterGlyph keeps raster
/// bytes and a width decoded from them. ByteKey is a record key over a byte array.
/// ConnectionProfile is filled from layered settings, and two comparers match objects by identity.
/// NativeContext checks a color profile through native transform calls and releases every native
/// handle when disposed. The rest are an options bag, the state of an asynchronous counting gate
/// and the fields of a text writer.
/// </summary>
internal sealed class RasterGlyph : GlyphBase
{
    private readonly byte[] data;
    private readonly float x;
    private readonly float y;
    private readonly float width;
    private readonly float height;
    private readonly float imageWidth;

    /// <summary>
    /// Both flags start true and are visible across the assembly, so callers switch them off
    /// directly.
    /// </summary>
    internal bool IsEnabled = true;
    internal bool IsSmooth = true;

    internal RasterGlyph(byte[] data, float x, float y, float width, float height)
    {
        // The array is stored by reference, so later changes the caller makes to it show through.
        this.data = data;
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
        // ImageDecoder.GetImageSize reports two floats from the raw bytes. Only the first is kept as
        // imageWidth and the second is discarded.
        ImageDecoder.GetImageSize(data, out float first, out float second);
        this.imageWidth = first;
    }

    public float GetWidth()
    {
        return this.width;
    }

    public float GetHeight()
    {
        return this.height;
    }
}

internal sealed class ByteKey : RecordBase, System.IEquatable<ByteKey>
{
    private readonly byte[] bytes;

    public ByteKey(byte[] bytes)
    {
        this.bytes = bytes;
    }

    /// <summary>
    /// The copy shares the original's array instance, so both keys hash and compare alike.
    /// </summary>
    private ByteKey(ByteKey original) : base(original)
    {
        this.bytes = original.bytes;
    }

    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder(StringLookup.sfz(-1029324573));
        builder.Append(StringLookup.sfz(-1029323819));
        // A space goes before the closing brace only when base.anw returns true.
        if (base.AppendMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    public static bool operator !=(ByteKey left, ByteKey right)
    {
        return !(left == right);
    }

    public static bool operator ==(ByteKey left, ByteKey right)
    {
        // This covers both operands being null as well as the same instance. A null left with a
        // non-null right gives false, and every other case goes to Equals(ByteKey).
        if (object.ReferenceEquals(left, right))
        {
            return true;
        }
        if (object.ReferenceEquals(left, null))
        {
            return false;
        }
        return left.Equals(right);
    }

    public override int GetHashCode()
    {
        // The base hash is multiplied by -1521134295 and the array's default hash is added. Keys
        // with equal base state and the same array therefore hash alike.
        return base.GetHashCode() * -1521134295
            + System.Collections.Generic.EqualityComparer<byte[]>.Default.GetHashCode(this.bytes);
    }

    public override bool Equals(object obj)
    {
        // Any object that is not a ByteKey becomes null through the as cast and is then handled by
        // Equals(ByteKey).
        return this.Equals(obj as ByteKey);
    }

    public override sealed bool Equals(RecordBase other)
    {
        // This routes through the object overload, so a RecordBase of another type turns into null
        // instead of failing a cast.
        return this.Equals((object)other);
    }

    public bool Equals(ByteKey other)
    {
        if (object.ReferenceEquals(this, other))
        {
            return true;
        }
        // Base state must match before the arrays are compared, and the array comparison uses the
        // default comparer for byte[].
        if (!base.Equals(other))
        {
            return false;
        }
        return System.Collections.Generic.EqualityComparer<byte[]>.Default.Equals(this.bytes, other.bytes);
    }
}

internal sealed partial class ConnectionProfile
{
    private readonly BackendKind backend;
    private ConnectionTarget target;
    private string name;
    private string value;
    private System.Nullable<System.TimeSpan> timeout;

    internal ConnectionProfile(BackendKind backend)
    {
        this.backend = backend;
        // The steps run in a fixed order. Base values come first, then a value parsed from one
        // setting (or CreateDefault when parsing yields null), then a name parsed from a second
        // setting, and extra values last.
        this.ApplyValue(this.LoadBase());
        this.ApplyValue(this.ParseValue(this.GetSetting(StringLookup.sfz(-1029303525))) ?? this.CreateDefault());
        this.ApplyName(this.ParseValue(this.GetSetting(StringLookup.sfz(-1029303830))));
        this.ApplyValue(this.LoadExtras());
    }

    /// <summary>
    /// The base value: the file name of the backend's engine program.
    /// </summary>
    private string LoadBase()
    {
        return this.backend.GetExecutableName();
    }

    /// <summary>
    /// The text of a setting: the environment variable of that name, or null.
    /// </summary>
    private string GetSetting(string key)
    {
        return System.Environment.GetEnvironmentVariable(key);
    }

    /// <summary>
    /// A setting's text without surrounding white space, or null when it is missing or blank.
    /// </summary>
    private string ParseValue(string text)
    {
        return string.IsNullOrWhiteSpace(text) ? null : text.Trim();
    }

    /// <summary>
    /// The value when no setting gives one: the engine program beside the library.
    /// </summary>
    private string CreateDefault()
    {
        return System.IO.Path.Combine(System.AppContext.BaseDirectory, this.backend.GetExecutableName());
    }

    /// <summary>
    /// Takes a value: an absolute http or https address makes the target a remote service;
    /// anything else is the value itself (an engine program path). Null changes nothing.
    /// </summary>
    private void ApplyValue(string text)
    {
        if (text == null)
        {
            return;
        }
        if (System.Uri.TryCreate(text, System.UriKind.Absolute, out System.Uri uri) && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps))
        {
            this.target = new ConnectionTarget { ServiceUrl = uri };
        }
        else
        {
            this.value = text;
        }
    }

    private void ApplyName(string text)
    {
        if (text != null)
        {
            this.name = text;
        }
    }

    /// <summary>
    /// The value set under the profile's name, once a name is known; otherwise null.
    /// </summary>
    private string LoadExtras()
    {
        return this.name == null ? null : this.ParseValue(this.GetSetting(this.name));
    }
}

internal static class LookupTable
{
    /// <summary>
    /// This is one fixed entry whose key and value both come from StringLookup. It is built once,
    /// when the type is first used.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> Entries = new System.Collections.Generic.Dictionary<string, string>()
    {
        { StringLookup.sfz(-1029316049), StringLookup.sfz(-1029329554) }
    };
}

internal sealed class NativeContext : SampleProcessor, System.IDisposable
{
    private readonly System.IntPtr profileHandle;
    private readonly uint intent;
    private readonly uint flags;
    private NativeContext.NativeSection defaultSection;
    private bool disposed;

    /// <summary>
    /// Keys match by identity through IdentityComparer, so two distinct NodeValue objects that are
    /// equal by value still get separate sections.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<NodeValue, NativeContext.NativeSection> sections = new System.Collections.Generic.Dictionary<NodeValue, NativeContext.NativeSection>(new NativeContext.IdentityComparer());

    internal NativeContext(byte[] profile, bool perceptual = false, bool blackPointCompensation = true)
    {
        // A profile that is null or shorter than 128 bytes is rejected before any native call.
        if (profile == null || profile.Length < 128)
        {
            throw new System.ArgumentException(StringLookup.sfz(-1029321562));
        }
        this.profileHandle = LcmsNative.OpenProfileFromMem(profile, (uint)profile.Length);
        if (this.profileHandle == System.IntPtr.Zero)
        {
            throw new System.ArgumentException(StringLookup.sfz(-1029321482));
        }
        // Only a profile whose color space equals this constant is accepted. The handle is closed
        // before throwing, because a constructor that throws leaves no object to dispose.
        if (LcmsNative.GetColorSpace(this.profileHandle) != 1129142603u)
        {
            LcmsNative.CloseProfile(this.profileHandle);
            throw new System.ArgumentException(StringLookup.sfz(-1029321726));
        }
        // perceptual true gives intent 0 and false gives 1. blackPointCompensation true gives
        // flags 8192 and false gives 0.
        this.intent = (uint)(!perceptual ? 1 : 0);
        this.flags = (uint)(blackPointCompensation ? 8192 : 0);
        System.IntPtr srgb = LcmsNative.CreateSRgbProfile();
        // The transform is only a trial that sRGB input can reach this profile with the chosen
        // intent and flags. It is deleted at once and nothing from it is kept.
        System.IntPtr transform = srgb == System.IntPtr.Zero
            ? System.IntPtr.Zero
            : LcmsNative.CreateTransform(srgb, LcmsNative.RgbPixelType, this.profileHandle, LcmsNative.CmykPixelType, this.intent, this.flags);
        if (transform != System.IntPtr.Zero)
        {
            LcmsNative.DeleteTransform(transform);
        }
        if (srgb != System.IntPtr.Zero)
        {
            LcmsNative.CloseProfile(srgb);
        }
        // The check comes after cleanup so the temporary sRGB profile is closed on the failure
        // path too. A failed sRGB creation also ends here, as a zero transform.
        if (transform == System.IntPtr.Zero)
        {
            LcmsNative.CloseProfile(this.profileHandle);
            throw new System.ArgumentException(StringLookup.sfz(-1029321646));
        }
    }

    public void Dispose()
    {
        // A second call returns here, so this method never frees the native handles twice.
        if (this.disposed)
        {
            return;
        }
        this.disposed = true;
        // The default section lives outside the dictionary, so it is added to a copy of the cached
        // sections and released in the same loop.
        System.Collections.Generic.List<NativeContext.NativeSection> all = new System.Collections.Generic.List<NativeContext.NativeSection>(this.sections.Values);
        if (this.defaultSection != null)
        {
            all.Add(this.defaultSection);
        }
        foreach (NativeContext.NativeSection section in all)
        {
            // Each section's two transforms are deleted before its own profile handle is closed,
            // and zero handles are skipped. The main profile is closed last of all.
            if (section.ViewHandle != System.IntPtr.Zero)
            {
                LcmsNative.DeleteTransform(section.ViewHandle);
            }
            if (section.MapHandle != System.IntPtr.Zero)
            {
                LcmsNative.DeleteTransform(section.MapHandle);
            }
            if (section.Handle != System.IntPtr.Zero)
            {
                LcmsNative.CloseProfile(section.Handle);
            }
        }
        LcmsNative.CloseProfile(this.profileHandle);
    }

    /// <summary>
    /// Whether colours of this space can be converted to the profile's CMYK: device RGB (through
    /// an sRGB source profile) and Lab (through a D50 Lab profile) can, other spaces cannot.
    /// </summary>
    internal override bool Process(NodeValue node)
    {
        return GetSection(node) != null;
    }

    /// <summary>
    /// Converts one colour (RGB components 0..1, or L*a*b* values) to CMYK components 0..1, or
    /// gives null for a space that cannot be converted.
    /// </summary>
    internal override double[] Process(NodeValue node, double[] values)
    {
        NativeContext.NativeSection section = GetSection(node);
        if (section == null)
        {
            return null;
        }
        double[] cmyk = new double[4];
        LcmsNative.DoTransform(section.ViewHandle, values, cmyk, 1u);
        for (int i = 0; i < 4; i++)
        {
            // The float CMYK of the library runs from 0 to 100.
            cmyk[i] /= 100d;
        }
        return cmyk;
    }

    /// <summary>
    /// Converts length 8-bit RGB pixels to 8-bit CMYK pixels (four bytes each), or gives null for
    /// a space that has no 8-bit transform.
    /// </summary>
    internal override byte[] Process(NodeValue node, byte[] data, int length)
    {
        NativeContext.NativeSection section = GetSection(node);
        if (section == null || !section.IsMapped)
        {
            return null;
        }
        byte[] cmyk = new byte[length * 4];
        LcmsNative.DoTransform(section.MapHandle, data, cmyk, (uint)length);
        return cmyk;
    }

    /// <summary>
    /// The transforms for a colour space, built on first use: one shared section for RGB, one per
    /// Lab space object; null for any other space or when the transform cannot be built.
    /// </summary>
    private NativeContext.NativeSection GetSection(NodeValue node)
    {
        BlobSources.ColorSpaceKind kind = BlobSources.ClassifyColorSpace(node, 0);
        if (kind == BlobSources.ColorSpaceKind.Rgb)
        {
            if (this.defaultSection == null)
            {
                this.defaultSection = CreateSection(kind, LcmsNative.CreateSRgbProfile(), LcmsNative.RgbFloatPixelType, LcmsNative.RgbPixelType);
            }
            return this.defaultSection.ViewHandle != System.IntPtr.Zero ? this.defaultSection : null;
        }
        if (kind != BlobSources.ColorSpaceKind.Lab)
        {
            return null;
        }
        NativeContext.NativeSection section;
        if (!this.sections.TryGetValue(node, out section))
        {
            LcmsNative.CieXyy whitePoint = new LcmsNative.CieXyy { X = 0.3457, Y = 0.3585, Luminance = 1.0 };
            section = CreateSection(kind, LcmsNative.CreateLab4Profile(ref whitePoint), LcmsNative.LabFloatPixelType, 0u);
            this.sections[node] = section;
        }
        return section.ViewHandle != System.IntPtr.Zero ? section : null;
    }

    /// <summary>
    /// Builds the double transform (ViewHandle) and, when byteFormat is not 0, the 8-bit transform
    /// (MapHandle) from the source profile to this CMYK profile.
    /// </summary>
    private NativeContext.NativeSection CreateSection(BlobSources.ColorSpaceKind kind, System.IntPtr source, uint floatFormat, uint byteFormat)
    {
        NativeContext.NativeSection section = new NativeContext.NativeSection();
        section.Handle = source;
        section.Layout = kind;
        if (source != System.IntPtr.Zero)
        {
            section.ViewHandle = LcmsNative.CreateTransform(source, floatFormat, this.profileHandle, LcmsNative.CmykFloatPixelType, this.intent, this.flags);
            if (byteFormat != 0u)
            {
                section.MapHandle = LcmsNative.CreateTransform(source, byteFormat, this.profileHandle, LcmsNative.CmykPixelType, this.intent, this.flags);
            }
        }
        section.IsMapped = section.MapHandle != System.IntPtr.Zero;
        return section;
    }

    private sealed class IdentityComparer : System.Collections.Generic.IEqualityComparer<NodeValue>
    {
        public bool Equals(NodeValue left, NodeValue right)
        {
            return object.ReferenceEquals(left, right);
        }

        public int GetHashCode(NodeValue value)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
        }
    }

    private sealed class NativeSection
    {
        /// <summary>
        /// Dispose treats Handle as a native profile and ViewHandle and MapHandle as transforms,
        /// releasing each accordingly.
        /// </summary>
        internal System.IntPtr Handle;
        internal BlobSources.ColorSpaceKind Layout;
        internal System.IntPtr ViewHandle;
        internal System.IntPtr MapHandle;
        internal bool IsMapped;
        internal double[] Samples;
    }
}

internal sealed class RenderOptions2
{
    internal string Label = string.Empty;
    internal bool IsCompact;
    internal bool IsLocked;
    internal int Width;
    internal int Height;
    /// <summary>
    /// Priority starts at -1 and the border, header, footer and layout switches start enabled. The
    /// remaining flags and numbers start at false or zero.
    /// </summary>
    internal int Priority = -1;
    internal bool UseCache;
    internal bool IsStrict;
    internal bool IsDirty;
    internal bool ShowBorders = true;
    internal bool ShowHeaders = true;
    internal bool ShowFooters = true;
    internal bool AllowWrap = true;
    internal bool AllowSplit = true;
    internal bool AllowBreak = true;
    internal bool AllowHyphens = true;
    internal bool AllowJustify = true;
    internal int MaxDepth;
    internal int MinDepth;

    public RenderOptions2()
    {
    }
}

internal sealed class DocumentWriter : TextWriterBase
{
    private readonly ObjectWriter writer;
    private int position;
    private int level;
    /// <summary>
    /// List type starts as NotDefined, the bullet as '•', the prefix as empty and nodeKey as
    /// NodeKey.Empty. All other fields start at their type defaults.
    /// </summary>
    private ListType listType = ListType.NotDefined;
    private ColorScheme2 colorScheme;
    private StyleSheetModel styleSheet;
    private string currentText;
    private string currentStyle;
    private ValueUnit unit;
    private bool hasContent;
    private byte[] imageData;
    private BufferedImageReader imageReader;
    private string prefix = string.Empty;
    private bool isOpen;
    private NodeKey nodeKey = NodeKey.Empty;
    private char bulletChar = '•';
    private bool inList;
    private bool inTable;
    private string linkTarget;
    private bool inLink;
    private bool inHeader;
    private string anchorName;
    private bool isBold;
    private bool isItalic;

    internal DocumentWriter(ObjectWriter writer)
    {
        // The given ObjectWriter is held in a readonly field, so this instance never replaces it.
        this.writer = writer;
    }
}
