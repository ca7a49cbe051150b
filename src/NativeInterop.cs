/*
 * Declares the cdecl delegate shapes for functions exported by a native helper library, along with
 * loaders that open libraries and look up symbols. On Linux the loaders use dlopen and dlsym; on
 * Windows they use LoadLibraryExW and GetProcAddress. Native calls identify requests by a long id.
 * pendingRequests maps each id to a TaskCompletionSource whose int result is awaited. Completions
 * come back through the single static callback delegate. libc bindings expose setenv, getpid and
 * kill for use on POSIX systems.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading.Tasks;

internal static partial class NativeInterop
{
    private static readonly object syncRoot = new object();
    private static readonly ConcurrentDictionary<long, TaskCompletionSource<int>> pendingRequests = new ConcurrentDictionary<long, TaskCompletionSource<int>>();

    /// <summary>
    /// These stay null until they are bound to functions looked up in the loaded native library.
    /// </summary>
    private static NativeInitDelegate initFunction;
    private static NativeSetupDelegate setupFunction;
    private static NativeVersionDelegate versionFunction;
    private static NativeHandleDelegate handleFunction;
    private static NativeRegisterDelegate registerFunction;
    private static NativeReleaseDelegate releaseFunction;
    /// <summary>
    /// Holding the delegate in a static field keeps it reachable for the whole process. If it were
    /// collected while native code still held its function pointer, a later callback would call
    /// into freed memory.
    /// </summary>
    private static readonly NativeCallbackDelegate callback = OnRequestCompleted;
    private static long nextRequestId;
    private static string libraryPath;
    private static bool initialized;

    /// <summary>
    /// LPStr marshals each string as a null-terminated single-byte string. That is the ANSI code
    /// page on Windows and UTF-8 on Unix.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int NativeInitDelegate([MarshalAs(UnmanagedType.LPStr)] string arg1, [MarshalAs(UnmanagedType.LPStr)] string arg2, [MarshalAs(UnmanagedType.LPStr)] string arg3, int number1, int number2, int number3);

    /// <summary>
    /// The result is pointer-sized, so it holds a native address on both 32-bit and 64-bit
    /// processes.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate nint NativeHandleDelegate();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int NativeVersionDelegate();

    private static class PosixNative
    {
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read errno after a failing call. A nonzero
        /// overwrite replaces an existing value.
        /// </summary>
        [DllImport("libc", SetLastError = true, EntryPoint = "setenv")]
        public static extern int SetEnv(string name, string value, int overwrite);

        [DllImport("libc", EntryPoint = "getpid")]
        public static extern int GetPid();

        [DllImport("libc", SetLastError = true, EntryPoint = "kill")]
        public static extern int Kill(int pid, int signal);
    }

    /// <summary>
    /// Two libdl bindings exist because the library can be resolvable under its versioned name
    /// libdl.so.2 or its plain name libdl, depending on the system. DlError returns a pointer to a
    /// C string rather than a managed string.
    /// </summary>
    private static class NativeLibraryLoader
    {
        internal static class Libdl2Natives
        {
            [DllImport("libdl.so.2", EntryPoint = "dlopen")]
            public static extern nint DlOpen(string fileName, int flags);

            [DllImport("libdl.so.2", EntryPoint = "dlsym")]
            public static extern nint DlSym(nint handle, string symbol);

            [DllImport("libdl.so.2", EntryPoint = "dlerror")]
            public static extern nint DlError();
        }

        internal static class LibdlNatives
        {
            [DllImport("libdl", EntryPoint = "dlopen")]
            public static extern nint DlOpen(string fileName, int flags);

            [DllImport("libdl", EntryPoint = "dlsym")]
            public static extern nint DlSym(nint handle, string symbol);

            [DllImport("libdl", EntryPoint = "dlerror")]
            public static extern nint DlError();
        }

        internal static class Kernel32Natives
        {
            /// <summary>
            /// GetProcAddress takes ANSI names because DLL export names are single-byte.
            /// BestFitMapping false keeps characters that cannot be mapped from being silently
            /// replaced with look-alikes.
            /// </summary>
            [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "LoadLibraryExW")]
            public static extern nint LoadLibraryEx(string fileName, nint file, uint flags);

            [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false, SetLastError = true, EntryPoint = "GetProcAddress")]
            public static extern nint GetProcAddress(nint module, string procName);
        }
    }

    /// <summary>
    /// The data pointer and its length arrive as native-sized values. The request id matches the
    /// one given to the register function.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void NativeCallbackDelegate(long requestId, int status, nint data, nint dataLength);

    /// <summary>
    /// This registers a request under its id with five strings, the callback to invoke and an
    /// opaque user-data pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int NativeRegisterDelegate(long requestId, [MarshalAs(UnmanagedType.LPStr)] string arg1, [MarshalAs(UnmanagedType.LPStr)] string arg2, [MarshalAs(UnmanagedType.LPStr)] string arg3, [MarshalAs(UnmanagedType.LPStr)] string arg4, [MarshalAs(UnmanagedType.LPStr)] string arg5, NativeCallbackDelegate callback, nint userData);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int NativeSetupDelegate([MarshalAs(UnmanagedType.LPStr)] string arg1, [MarshalAs(UnmanagedType.LPStr)] string arg2, [MarshalAs(UnmanagedType.LPStr)] string arg3, [MarshalAs(UnmanagedType.LPStr)] string arg4, [MarshalAs(UnmanagedType.LPStr)] string arg5);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int NativeReleaseDelegate(long requestId);

    /// <summary>
    /// The completion callback the native library calls: the awaited request of that id finishes
    /// with the status.
    /// </summary>
    private static void OnRequestCompleted(long requestId, int status, nint data, nint dataLength)
    {
        TaskCompletionSource<int> completion;
        if (pendingRequests.TryRemove(requestId, out completion))
        {
            completion.TrySetResult(status);
        }
    }
}
