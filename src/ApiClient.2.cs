/*
 * Finds where the library's files may live and removes a temporary folder. Search bases come from
 * the entry assembly, the executing assembly and the app base directory, and each base is tried
 * both directly and under a platform-specific subfolder. CloseAsync deletes the folder named by
 * agty, retrying after any exception.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using System.IO;
using SelectPdf.Universal;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

internal sealed partial class ApiClient
    {
        private static IEnumerable<string> GetSearchLocations()
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            var executingAssembly = Assembly.GetExecutingAssembly();

            // The order sets priority: working directories, then install paths, then the base
            // directory. FindFileCandidates skips null or empty results.
            yield return WorkingDirectory(entryAssembly);
            yield return WorkingDirectory(executingAssembly);
            yield return InstallPath(entryAssembly);
            yield return InstallPath(executingAssembly);
            yield return AppContext.BaseDirectory;
        }

        private static IEnumerable<string> FindFileCandidates(string fileName)
        {
            string subFolder = Path.Combine(StringLookup.sfz(-1029334744), PathHelper.akcy(), StringLookup.sfz(-1029334695));
            using var enumerator = GetSearchLocations().GetEnumerator();
            while (enumerator.MoveNext())
            {
                string basePath = enumerator.Current;
                if (string.IsNullOrEmpty(basePath))
                {
                    continue;
                }

                // Each base gives two candidates, the direct path first. Duplicates across bases
                // are kept.
                yield return Path.Combine(basePath, fileName);
                yield return Path.Combine(basePath, subFolder, fileName);
            }
        }

        private async Task CloseAsync()
        {
            string folder = agty;
            // There are 40 attempts. The first 10 failures wait 100 ms and the other 30 wait 300
            // ms, so the worst case is 10*100 + 30*300 = 10,000 ms.
            for (int attempt = 0; attempt < 40; attempt++)
            {
                try
                {
                    // A folder that is already gone counts as success and ends the loop.
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Only the last failure is traced. Earlier exceptions are swallowed, and no
                    // deletion error leaves the method.
                    if (attempt == 39)
                    {
                        Trace.WriteLine(StringLookup.sfz(-1029334783) + folder + StringLookup.sfz(-1029333770) + ex.Message);
                    }
                }

                await Task.Delay(attempt < 10 ? 100 : 300).ConfigureAwait(false);
            }
        }
    }
