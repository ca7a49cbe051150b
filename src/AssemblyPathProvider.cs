/*
 * Lists directories to probe for supporting files. It uses the folders of the entry and executing
 * assemblies when they have a file location, then the app base directory, and each base is
 * followed by a platform-specific subfolder beneath it.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using System.IO;
using SelectPdf.Universal;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

internal sealed class AssemblyPathProvider
    {
        private static IEnumerable<string> GetFallbackPaths()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            // GetEntryAssembly can return null, and Location is empty for assemblies loaded from
            // memory, so such cases add no path.
            if (entryAssembly != null && !string.IsNullOrEmpty(entryAssembly.Location))
            {
                yield return Path.GetDirectoryName(entryAssembly.Location);
            }

            var executingAssembly = Assembly.GetExecutingAssembly();
            if (executingAssembly != null && !string.IsNullOrEmpty(executingAssembly.Location))
            {
                yield return Path.GetDirectoryName(executingAssembly.Location);
            }

            yield return AppContext.BaseDirectory;
        }

        private static IEnumerable<string> GetProbePaths()
        {
            // The subfolder is combined once from two looked-up names around PathHelper.GetRuntimeIdentifier() and
            // reused for every base.
            string subFolder = Path.Combine(StringLookup.sfz(-1029334744), PathHelper.GetRuntimeIdentifier(), StringLookup.sfz(-1029334695));
            using var basePaths = GetFallbackPaths().GetEnumerator();
            while (basePaths.MoveNext())
            {
                string basePath = basePaths.Current;
                if (string.IsNullOrEmpty(basePath))
                {
                    continue;
                }

                // Each base yields itself before its subfolder. Duplicates are kept, e.g. when
                // both assemblies share one folder.
                yield return basePath;
                yield return Path.Combine(basePath, subFolder);
            }
        }
    }
