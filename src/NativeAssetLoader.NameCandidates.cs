/*
 * Builds an ordered list of name candidates from two flags. Both flags give three names, one flag
 * gives only the name tied to it, and every case ends with the same fallback name.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;
using System.Security.Cryptography.X509Certificates;

internal static partial class NativeAssetLoader
    {
        private static IEnumerable<string> EnumerateCandidates(bool isStatic, bool isPublic)
        {
            // The static-only and public-only names are the second and third entries of the
            // combined list.
            if (isStatic && isPublic)
            {
                yield return StringLookup.sfz(-1029324943);
                yield return StringLookup.sfz(-1029324957);
                yield return StringLookup.sfz(-1029324945);
            }
            else if (isStatic)
            {
                yield return StringLookup.sfz(-1029324957);
            }
            else if (isPublic)
            {
                yield return StringLookup.sfz(-1029324945);
            }

            yield return StringLookup.sfz(-1029325155);
        }
    }
