/*
 * Removes the session folder of an asynchronous call (CloseAsync deletes the folder named by
 * sessionFolder, retrying after any exception), gives the HTML section loader its names for the
 * asynchronous conversions, and inlines local files for a remote engine (UrlRewriter).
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
        /// <summary>
        /// The HTML section loader's name for ConvertHtmlAsync.
        /// </summary>
        internal Task<ResponseInfo> WorkingDirectory(string html, string baseUrl, System.Threading.CancellationToken cancellationToken)
        {
            return this.ConvertHtmlAsync(html, baseUrl, cancellationToken);
        }

        /// <summary>
        /// The HTML section loader's name for ConvertUrlAsync.
        /// </summary>
        internal Task<ResponseInfo> WorkingDirectory(string url, System.Threading.CancellationToken cancellationToken)
        {
            return this.ConvertUrlAsync(url, cancellationToken);
        }

        /// <summary>
        /// The layout data of the last response.
        /// </summary>
        internal ResponseData GetResponse()
        {
            return this.LayoutData();
        }

        private async Task CloseAsync()
        {
            string folder = sessionFolder;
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

        private sealed partial class UrlRewriter
        {
            /// <summary>
            /// The data URI that stands for a local file, built once per file: a remote engine
            /// cannot read the caller's files, so they travel inside the HTML. Other addresses are
            /// returned unchanged.
            /// </summary>
            public string GetAlias(string address)
            {
                string alias;
                if (Aliases.TryGetValue(address, out alias))
                {
                    return alias;
                }
                alias = address;
                Uri uri;
                if (Uri.TryCreate(address, UriKind.Absolute, out uri) && uri.IsFile && File.Exists(uri.LocalPath))
                {
                    alias = "data:" + GetMimeType(uri.LocalPath) + ";base64," + Convert.ToBase64String(File.ReadAllBytes(uri.LocalPath));
                    NextAlias++;
                }
                Aliases[address] = alias;
                return alias;
            }

            /// <summary>
            /// Replaces the address (the pattern's last group) inside the matched text by its alias.
            /// </summary>
            public string Rewrite(System.Text.RegularExpressions.Match match)
            {
                System.Text.RegularExpressions.Group address = match.Groups[match.Groups.Count - 1];
                if (address.Length == 0)
                {
                    return match.Value;
                }
                int start = address.Index - match.Index;
                return match.Value.Substring(0, start) + AliasFor(address.Value) + match.Value.Substring(start + address.Length);
            }
        }
    }
