/// <summary>
/// Exposes Little CMS 2 functions from the native library (the system's liblcms2.so.2) as cdecl P/Invoke methods,
/// along with the chromaticity structs and packed pixel-format words those functions take. The
/// usual path is to obtain profile handles, either parsed from bytes or built in memory, then pair
/// an input and an output profile with their pixel formats in CreateTransform and run DoTransform
/// over buffers. Handles are raw IntPtr values, so the caller must release every transform with
/// DeleteTransform and every profile with CloseProfile. IsLibraryAvailable lets callers probe for
/// the native library before making any other call.
/// </summary>
internal static class LcmsNative
{
    /// <summary>
    /// The LittleCMS 2 library of the system (Debian's liblcms2-2 package), which exports every
    /// cms function below.
    /// </summary>
    private const string Library = "liblcms2.so.2";

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsOpenProfileFromMem", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern System.IntPtr OpenProfileFromMem(byte[] data, uint size);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsCloseProfile", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern int CloseProfile(System.IntPtr profile);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsCreate_sRGBProfile", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern System.IntPtr CreateSRgbProfile();

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsCreateLab4Profile", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern System.IntPtr CreateLab4Profile(ref CieXyy whitePoint);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsCreateRGBProfile", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern System.IntPtr CreateRgbProfile(ref CieXyy whitePoint, ref CieXyyTriple primaries, System.IntPtr[] transferFunctions);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsBuildGamma", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern System.IntPtr BuildGamma(System.IntPtr context, double gamma);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsFreeToneCurve", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void FreeToneCurve(System.IntPtr curve);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsGetColorSpace", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern uint GetColorSpace(System.IntPtr profile);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsGetDeviceClass", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern uint GetDeviceClass(System.IntPtr profile);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsCreateTransform", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern System.IntPtr CreateTransform(System.IntPtr inputProfile, uint inputFormat, System.IntPtr outputProfile, uint outputFormat, uint intent, uint flags);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsDeleteTransform", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void DeleteTransform(System.IntPtr transform);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsDoTransform", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void DoTransform(System.IntPtr transform, byte[] input, byte[] output, uint pixelCount);

    /// <summary>
    /// These overloads bind the same native entry point with different array types; the element
    /// type must match the float or byte formats the transform was created with.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsDoTransform", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void DoTransform(System.IntPtr transform, double[] input, double[] output, uint pixelCount);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsDoTransform", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void DoTransform(System.IntPtr transform, double[] input, byte[] output, uint pixelCount);

    [System.Runtime.InteropServices.DllImport(Library, EntryPoint = "cmsGetEncodedCMMversion", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern int GetEncodedCmmVersion();

    /// <summary>
    /// Marshalled by reference into native code, so the three doubles must keep this order: X, Y,
    /// then Luminance.
    /// </summary>
    internal struct CieXyy
    {
        public double X;
        public double Y;
        public double Luminance;
    }

    internal struct CieXyyTriple
    {
        public CieXyy Red;
        public CieXyy Green;
        public CieXyy Blue;
    }

    /// <summary>
    /// As a worked example, the RGB word is 4&lt;&lt;16 | 3&lt;&lt;3 | 1, which gives 262144 + 24 +
    /// 1 = 262169.
    /// </summary>
    internal static readonly uint RgbPixelType = BuildPixelType(4, 3, 1, false);
    /// <summary>
    /// The float variants pass 0 bytes per channel and set the float bit; in Little CMS this
    /// combination denotes 8-byte doubles, which is why they pair with the double[] overloads.
    /// </summary>
    internal static readonly uint RgbFloatPixelType = BuildPixelType(4, 3, 0, true);
    internal static readonly uint GrayPixelType = BuildPixelType(3, 1, 1, false);
    internal static readonly uint GrayFloatPixelType = BuildPixelType(3, 1, 0, true);
    internal static readonly uint CmykPixelType = BuildPixelType(6, 4, 1, false);
    internal static readonly uint CmykFloatPixelType = BuildPixelType(6, 4, 0, true);
    internal static readonly uint LabFloatPixelType = BuildPixelType(10, 3, 0, true);

    /// <summary>
    /// Packs the fields into one format word: the float flag at bit 22, the colour space from bit
    /// 16, the channel count from bit 3, and the bytes per channel in the low bits.
    /// </summary>
    private static uint BuildPixelType(int colorSpace, int channels, int bytes, bool isFloat)
    {
        var floatBits = isFloat ? 1 << 22 : 0;
        var colorSpaceBits = colorSpace << 16;
        var channelBits = channels << 3;
        var result = floatBits | colorSpaceBits | channelBits | bytes;
        return (uint)result;
    }

    internal static bool IsLibraryAvailable()
    {
        try
        {
            // This first call to the library forces the runtime to load it, so a missing or
            // unloadable library shows up here as one of the exceptions below.
            var available = GetEncodedCmmVersion() > 0;

            return available;
        }
        catch (System.DllNotFoundException)
        {
            var notFound = false;

            return notFound;
        }
        catch (System.EntryPointNotFoundException)
        {
            var noEntryPoint = false;

            return noEntryPoint;
        }
        catch (System.BadImageFormatException)
        {
            // Raised when the native binary exists but was built for a different process
            // architecture.
            return false;
        }
    }
}
