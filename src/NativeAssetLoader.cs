internal static partial class NativeAssetLoader
{
    /// <summary>
    /// Set once, inside syncLock, by FindBaseDirectory. That method assigns this value before it
    /// sets baseDirectoryResolved, and the stored value may be null.
    /// </summary>
    private static string cachedBaseDirectory;
    /// <summary>
    /// Once true, FindBaseDirectory returns cachedBaseDirectory without searching again, even when
    /// no folder was found, so the search runs at most once per process.
    /// </summary>
    private static bool baseDirectoryResolved;

    /// <summary>
    /// The three kind values. ResolveKind and DetectKind only ever return these (ResolveKind may
    /// also return null), and LoadBinary compares against the second and third to choose a resource
    /// prefix.
    /// </summary>
    public static readonly string[] KnownKinds = new string[]
    {
        StringLookup.sfz(-1029363346),
        StringLookup.sfz(-1029354754),
        StringLookup.sfz(-1029354808)
    };
    /// <summary>
    /// Assembly that holds this class. Every embedded resource read, indexed or extracted here
    /// comes from it.
    /// </summary>
    private static readonly System.Reflection.Assembly resourceAssembly = System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(NativeAssetLoader))
        .Assembly;
    /// <summary>
    /// Static initializers run in declaration order, so resourceAssembly is already set when
    /// BuildResourceIndex runs. Moving this field above it would leave BuildResourceIndex with a
    /// null assembly.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> resourceIndex = BuildResourceIndex();
    /// <summary>
    /// Per-key cache of resource bytes, guarded by byteCacheLock. It also stores null for keys that
    /// are missing, so a failed lookup is not retried.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, byte[]> byteCache = new System.Collections.Generic.Dictionary<string, byte[]>(
        System.StringComparer.OrdinalIgnoreCase);
    private static readonly object byteCacheLock = new object();
    /// <summary>
    /// Maps a name passed to ExtractNativeFolder to the folder it extracted into. It is guarded by
    /// syncLock and filled only after an extraction succeeds.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> extractedFolders = new System.Collections.Generic.Dictionary<string, string>(
        System.StringComparer.Ordinal);
    /// <summary>
    /// Shared by ExtractNativeFolder, FindBaseDirectory, ResolveFilePath and CachePath.
    /// ResolveFilePath releases it before calling the first two.
    /// </summary>
    private static readonly object syncLock = new object();
    /// <summary>
    /// Suffixes HasMatchingFiles accepts when deciding whether a candidate data folder holds any
    /// usable file. The first entry is the same lookup as the resource suffix used in
    /// BuildResourceIndex.
    /// </summary>
    private static readonly string[] probeExtensions = new string[]
    {
        StringLookup.sfz(-1029362911),
        StringLookup.sfz(-1029362857),
        StringLookup.sfz(-1029362902),
        StringLookup.sfz(-1029362880)
    };
    /// <summary>
    /// Last path ResolveFilePath returned for each name, guarded by syncLock. An entry is reused
    /// only while its file still exists.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> resolvedPaths = new System.Collections.Generic.Dictionary<string, string>(
        System.StringComparer.Ordinal);

    /// <summary>
    /// Maps a caller-supplied kind to one of KnownKinds by exact match against fixed aliases.
    /// Unlike DetectKind, it does no substring matching and has no default: null, empty or unknown
    /// input yields null.
    /// </summary>
    internal static string ResolveKind(string kind)
    {
        if (string.IsNullOrEmpty(kind))
        {
            return null;
        }

        // Trimming and lowercasing first means " ABC " and "abc" match the same alias.
        string normalized = kind.Trim().ToLowerInvariant();
        if (normalized == StringLookup.sfz(-1029325174) ||
            normalized == StringLookup.sfz(-1029325150) ||
            normalized == StringLookup.sfz(-1029325090))
        {
            return StringLookup.sfz(-1029363346);
        }

        if (normalized == StringLookup.sfz(-1029325130) ||
            normalized == StringLookup.sfz(-1029325284) ||
            normalized == StringLookup.sfz(-1029325106) ||
            normalized == StringLookup.sfz(-1029325084))
        {
            return StringLookup.sfz(-1029354754);
        }

        if (normalized == StringLookup.sfz(-1029325104) ||
            normalized == StringLookup.sfz(-1029325298) ||
            normalized == StringLookup.sfz(-1029325280))
        {
            return StringLookup.sfz(-1029354808);
        }

        return null;
    }

    /// <summary>
    /// Indexes the embedded resources that LoadBinary can fetch, keyed by the last dot-separated
    /// segment of the resource name.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, string> BuildResourceIndex()
    {
        System.Collections.Generic.Dictionary<string, string> index = new System.Collections.Generic.Dictionary<string, string>(
            System.StringComparer.OrdinalIgnoreCase);
        foreach (string resourceName in resourceAssembly.GetManifestResourceNames())
        {
            // The same contains-and-ends-with test is used in ExtractNativeFolder, so the index
            // and the extracted files always cover the same resources.
            if (resourceName.IndexOf(StringLookup.sfz(-1029325225), System.StringComparison.OrdinalIgnoreCase) >= 0 &&
                resourceName.EndsWith(StringLookup.sfz(-1029362911), System.StringComparison.OrdinalIgnoreCase))
            {
                // Always drops the last four characters, then keeps the text after the last
                // remaining dot, lowercased. For example, a name ending in ".Core" plus four more
                // characters gives the key "core".
                string withoutExtension = resourceName.Substring(0, resourceName.Length - 4);
                int lastDot = withoutExtension.LastIndexOf('.');
                string key = (lastDot >= 0 ? withoutExtension.Substring(lastDot + 1) : withoutExtension).ToLowerInvariant();
                // Two resources with the same final segment collapse to one key, and the one
                // enumerated last wins.
                index[key] = resourceName;
            }
        }

        return index;
    }

    /// <summary>
    /// True when at least one embedded resource passed the filter in BuildResourceIndex.
    /// </summary>
    public static bool IsAvailable()
    {
        return resourceIndex.Count > 0;
    }

    /// <summary>
    /// Guesses a kind from fragments of a name. The groups are tested in order and the first hit
    /// wins, so a name matching fragments from several groups gets the kind of the earliest group.
    /// Null, empty or unmatched names fall back to the first KnownKinds entry.
    /// </summary>
    public static string DetectKind(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return StringLookup.sfz(-1029363346);
        }

        // ContainsAny compares ordinally and case-sensitively, so the name is lowercased here.
        // This lets the fragments match regardless of the caller's casing.
        string lowered = name.ToLowerInvariant();
        if (ContainsAny(lowered, new string[]
        {
            StringLookup.sfz(-1029325242),
            StringLookup.sfz(-1029325104),
            StringLookup.sfz(-1029325197),
            StringLookup.sfz(-1029325186),
            StringLookup.sfz(-1029325206),
            StringLookup.sfz(-1029325414)
        }))
        {
            return StringLookup.sfz(-1029354808);
        }

        if (ContainsAny(lowered, new string[]
        {
            StringLookup.sfz(-1029325427),
            StringLookup.sfz(-1029325174),
            StringLookup.sfz(-1029325090),
            StringLookup.sfz(-1029325386),
            StringLookup.sfz(-1029325406),
            StringLookup.sfz(-1029325360),
            StringLookup.sfz(-1029325345),
            StringLookup.sfz(-1029325363),
            StringLookup.sfz(-1029325320),
            StringLookup.sfz(-1029325336),
            StringLookup.sfz(-1029325544)
        }))
        {
            return StringLookup.sfz(-1029363346);
        }

        if (ContainsAny(lowered, new string[]
        {
            StringLookup.sfz(-1029325554),
            StringLookup.sfz(-1029325130),
            StringLookup.sfz(-1029325510),
            StringLookup.sfz(-1029325530),
            StringLookup.sfz(-1029325484),
            StringLookup.sfz(-1029325499),
            StringLookup.sfz(-1029325453),
            StringLookup.sfz(-1029325442),
            StringLookup.sfz(-1029325677)
        }))
        {
            return StringLookup.sfz(-1029354754);
        }

        return StringLookup.sfz(-1029363346);
    }

    /// <summary>
    /// Returns true on the first fragment found anywhere in text and false for an empty fragment
    /// array. It does not lowercase, so callers must normalize text themselves.
    /// </summary>
    private static bool ContainsAny(string text, string[] fragments)
    {
        foreach (string fragment in fragments)
        {
            if (text.IndexOf(fragment, System.StringComparison.Ordinal) >= 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Picks a resource prefix from the detected kind, then tries prefix plus each candidate in the
    /// order EnumerateCandidates yields them. optionA and optionB only steer that enumeration. The
    /// first resource found wins; null means none matched.
    /// </summary>
    public static byte[] LoadBinary(string name, bool optionA, bool optionB)
    {
        string kind = DetectKind(name);
        string prefix = kind == StringLookup.sfz(-1029354754) ? StringLookup.sfz(-1029325654) :
            (kind == StringLookup.sfz(-1029354808) ? StringLookup.sfz(-1029325641) : StringLookup.sfz(-1029325696));
        foreach (string candidate in EnumerateCandidates(optionA, optionB))
        {
            // The key must equal a resourceIndex key, which is a lowercased final segment. Lookup
            // is case-insensitive, so the combined prefix and candidate must spell that segment.
            byte[] data = ReadResourceBytes(prefix + candidate);
            if (data != null)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// Same lookup as LoadBinary. It returns true exactly when the returned array is non-null.
    /// </summary>
    public static bool TryLoadBinary(string name, bool optionA, bool optionB, out byte[] data)
    {
        data = LoadBinary(name, optionA, optionB);
        return data != null;
    }

    /// <summary>
    /// The whole read runs under byteCacheLock, so concurrent callers asking for one key read the
    /// stream only once. Every caller receives the same array instance.
    /// </summary>
    private static byte[] ReadResourceBytes(string key)
    {
        lock (byteCacheLock)
        {
            byte[] cached;
            if (byteCache.TryGetValue(key, out cached))
            {
                return cached;
            }

            string resourceName;
            if (!resourceIndex.TryGetValue(key, out resourceName))
            {
                // Records the miss so later calls return null without rechecking the index.
                byteCache[key] = null;
                return null;
            }

            using (System.IO.Stream stream = resourceAssembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    byteCache[key] = null;
                    return null;
                }

                using (System.IO.MemoryStream buffer = new System.IO.MemoryStream())
                {
                    stream.CopyTo(buffer);
                    byte[] data = buffer.ToArray();
                    byteCache[key] = data;
                    return data;
                }
            }
        }
    }

    /// <summary>
    /// Copies every indexed resource into a folder named after name, under GetWorkingDirectory,
    /// then writes the marker file. Any exception returns null and leaves extractedFolders
    /// unchanged, so the next call starts over.
    /// </summary>
    public static string ExtractNativeFolder(string name)
    {
        lock (syncLock)
        {
            string existing;
            // A remembered folder is reused only while its marker still exists. Deleting the
            // marker forces a fresh extraction.
            if (extractedFolders.TryGetValue(name, out existing) &&
                System.IO.File.Exists(System.IO.Path.Combine(existing, StringLookup.sfz(-1029325632))))
            {
                return existing;
            }

            try
            {
                string folder = System.IO.Path.Combine(GetWorkingDirectory(), name);
                // CreateDirectory also creates the parent folder, so this one call makes both.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, StringLookup.sfz(-1029325581)));
                foreach (string resourceName in resourceAssembly.GetManifestResourceNames())
                {
                    if (resourceName.IndexOf(StringLookup.sfz(-1029325225), System.StringComparison.OrdinalIgnoreCase) < 0 ||
                        !resourceName.EndsWith(StringLookup.sfz(-1029362911), System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    string withoutExtension = resourceName.Substring(0, resourceName.Length - 4);
                    int lastDot = withoutExtension.LastIndexOf('.');
                    // Unlike the index key, the file name keeps its original casing and has the
                    // suffix appended back.
                    string fileName = (lastDot >= 0 ? withoutExtension.Substring(lastDot + 1) : withoutExtension) + StringLookup.sfz(-1029362911);
                    string target = System.IO.Path.Combine(folder, fileName);
                    using (System.IO.Stream stream = resourceAssembly.GetManifestResourceStream(resourceName))
                    {
                        // An existing file of equal length is kept as is, which lets repeated
                        // extractions skip unchanged files without reading them.
                        if (System.IO.File.Exists(target) && new System.IO.FileInfo(target).Length == stream.Length)
                        {
                            continue;
                        }

                        System.IO.MemoryStream buffer = new System.IO.MemoryStream();
                        stream.CopyTo(buffer);
                        WriteFileAtomic(target, buffer.ToArray());
                    }
                }

                // Written after all resources, so a marker that exists means the copy loop
                // completed at least once. It is rewritten only when its text differs from what
                // BuildProbingSnippet now produces.
                string marker = System.IO.Path.Combine(folder, StringLookup.sfz(-1029325632));
                string markerContent = BuildProbingSnippet(folder, null);
                if (!System.IO.File.Exists(marker) || System.IO.File.ReadAllText(marker) != markerContent)
                {
                    WriteFileAtomic(marker, System.Text.Encoding.UTF8.GetBytes(markerContent));
                }

                extractedFolders[name] = folder;
                return folder;
            }
            catch
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Writes to a unique temporary name beside path, then replaces path. A concurrent reader sees
    /// either no file or a complete one, never a partial write, though path is briefly absent
    /// between the delete and the move.
    /// </summary>
    private static void WriteFileAtomic(string path, byte[] data)
    {
        string tempPath = path + StringLookup.sfz(-1029362036) + System.Guid.NewGuid().ToString(StringLookup.sfz(-1029436983));
        System.IO.File.WriteAllBytes(tempPath, data);
        try
        {
            // File.Move here does not overwrite, so any existing target is deleted first.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            System.IO.File.Move(tempPath, path);
        }
        catch
        {
            try
            {
                System.IO.File.Delete(tempPath);
            }
            catch
            {
            }

            // If the move failed but path exists, for example because another writer placed it,
            // the error is swallowed. It is rethrown only when no file ended up at path.
            if (!System.IO.File.Exists(path))
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Builds fixed text around the escaped folder, adding the base directory section only when
    /// baseDirectory is non-null. The same arguments always give the same text, which keeps the
    /// marker comparison in ExtractNativeFolder stable.
    /// </summary>
    internal static string BuildProbingSnippet(string folder, string baseDirectory)
    {
        string escapedFolder = EscapeSpecialChars(folder);
        return StringLookup.sfz(-1029325600) + escapedFolder + StringLookup.sfz(-1029325734)
               + (baseDirectory != null ? StringLookup.sfz(-1029325752) + EscapeSpecialChars(baseDirectory) + StringLookup.sfz(-1029325734) : string.Empty)
               + StringLookup.sfz(-1029325706) + escapedFolder + StringLookup.sfz(-1029325875);
    }

    /// <summary>
    /// Replacements run in sequence on the previous result, so reordering them can change the
    /// output. A null text throws.
    /// </summary>
    private static string EscapeSpecialChars(string text)
    {
        return text.Replace(StringLookup.sfz(-1029326096), StringLookup.sfz(-1029326088))
            .Replace(StringLookup.sfz(-1029434792), StringLookup.sfz(-1029326108))
            .Replace(StringLookup.sfz(-1029434816), StringLookup.sfz(-1029326319));
    }

    /// <summary>
    /// Double-checked locking: the unlocked check serves the common case, and the locked recheck
    /// stops two threads from both searching.
    /// </summary>
    public static string FindBaseDirectory()
    {
        if (baseDirectoryResolved)
        {
            return cachedBaseDirectory;
        }

        lock (syncLock)
        {
            if (baseDirectoryResolved)
            {
                return cachedBaseDirectory;
            }

            string found = null;
            System.Collections.Generic.List<string> candidates = new System.Collections.Generic.List<string>();
            try
            {
                // Both candidate sources may throw or give an empty value. Such candidates are
                // simply skipped.
                candidates.Add(System.AppContext.BaseDirectory);
            }
            catch
            {
            }

            try
            {
                candidates.Add(System.IO.Path.GetDirectoryName(resourceAssembly.Location));
            }
            catch
            {
            }

            foreach (string candidate in candidates)
            {
                if (!string.IsNullOrEmpty(candidate))
                {
                    try
                    {
                        // The first candidate whose fixed subfolder exists and contains a
                        // probe-matching file wins. An exception marks only that candidate as
                        // unusable.
                        string directory = System.IO.Path.GetFullPath(System.IO.Path.Combine(candidate, StringLookup.sfz(-1029326310)));
                        if (System.IO.Directory.Exists(directory) && HasMatchingFiles(directory))
                        {
                            found = directory;
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            cachedBaseDirectory = found;
            baseDirectoryResolved = true;
            return found;
        }
    }

    /// <summary>
    /// Searches recursively and stops at the first file ending in any probeExtensions entry.
    /// Enumeration errors reach FindBaseDirectory's catch.
    /// </summary>
    private static bool HasMatchingFiles(string directory)
    {
        foreach (string file in System.IO.Directory.EnumerateFiles(directory, StringLookup.sfz(-1029362887), System.IO.SearchOption.AllDirectories))
        {
            foreach (string extension in probeExtensions)
            {
                if (file.EndsWith(extension, System.StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the file the engine should read for name: the boot script for the found base
    /// directory, or the marker file when no base directory is found or the boot script cannot be
    /// written. It returns null only when extraction fails.
    /// </summary>
    public static string ResolveFilePath(string name)
    {
        string cached;
        lock (syncLock)
        {
            resolvedPaths.TryGetValue(name, out cached);
        }

        if (cached != null && System.IO.File.Exists(cached))
        {
            return cached;
        }

        string folder = ExtractNativeFolder(name);
        if (folder == null)
        {
            return null;
        }

        string baseDirectory = FindBaseDirectory();
        if (baseDirectory == null)
        {
            return CachePath(name, System.IO.Path.Combine(folder, StringLookup.sfz(-1029325632)));
        }

        try
        {
            // Hashing the base directory into the file name gives each distinct base directory its
            // own boot script inside the same extracted folder. An existing script is reused
            // without checking its content.
            string bootPath = System.IO.Path.Combine(folder, StringLookup.sfz(-1029326330) + ComputeFnvHash(baseDirectory) + StringLookup.sfz(-1029326283));
            if (!System.IO.File.Exists(bootPath))
            {
                string tempPath = bootPath + StringLookup.sfz(-1029362036) + System.Guid.NewGuid().ToString(StringLookup.sfz(-1029436983));
                System.IO.File.WriteAllText(tempPath, BuildProbingSnippet(folder, baseDirectory));
                try
                {
                    // If the move fails, for example because another writer created bootPath
                    // first, the temporary file is removed and bootPath is still returned.
                    System.IO.File.Move(tempPath, bootPath);
                }
                catch
                {
                    try
                    {
                        System.IO.File.Delete(tempPath);
                    }
                    catch
                    {
                    }
                }
            }

            return CachePath(name, bootPath);
        }
        catch
        {
            return CachePath(name, System.IO.Path.Combine(folder, StringLookup.sfz(-1029325632)));
        }
    }

    /// <summary>
    /// Records path as the answer for name. Later ResolveFilePath calls return it as long as the
    /// file exists.
    /// </summary>
    private static string CachePath(string name, string path)
    {
        lock (syncLock)
        {
            resolvedPaths[name] = path;
        }

        return path;
    }

    /// <summary>
    /// 64-bit FNV-1a over the UTF-16 code units, with arithmetic wrapping modulo 2^64. An empty
    /// string skips the loop and formats the offset basis 14695981039346656037 itself.
    /// </summary>
    private static string ComputeFnvHash(string text)
    {
        ulong hash = 14695981039346656037uL;
        for (int index = 0; index < text.Length; index++)
        {
            hash ^= text[index];
            hash *= 1099511628211uL;
        }

        return hash.ToString(StringLookup.sfz(-1029326303));
    }

    /// <summary>
    /// Three environment variables are tried in order and the first non-empty one wins. After that
    /// comes the system temp path, and a fixed fallback is used only if GetTempPath throws.
    /// </summary>
    private static string GetWorkingDirectory()
    {
        string directory = System.Environment.GetEnvironmentVariable(StringLookup.sfz(-1029326293));
        if (!string.IsNullOrEmpty(directory))
        {
            return directory;
        }

        directory = System.Environment.GetEnvironmentVariable(StringLookup.sfz(-1029326250));
        if (!string.IsNullOrEmpty(directory))
        {
            return directory;
        }

        directory = System.Environment.GetEnvironmentVariable(StringLookup.sfz(-1029326269));
        if (!string.IsNullOrEmpty(directory))
        {
            return directory;
        }

        try
        {
            return System.IO.Path.GetTempPath();
        }
        catch
        {
            return StringLookup.sfz(-1029326259);
        }
    }
}
