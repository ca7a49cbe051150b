/*
 * Lists lookup candidates for a locale name, most specific first. It yields the full name, then
 * the part before the first hyphen, then the name with each of three fixed suffixes removed where
 * it ends with one.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;
using System.Security.Cryptography.X509Certificates;

internal sealed class LocaleNameVariants
    {
        private static IEnumerable<string> EnumerateVariants(string locale)
        {
            if (string.IsNullOrEmpty(locale))
            {
                yield break;
            }

            yield return locale;

            int sep = locale.IndexOf('-');
            // sep > 0 keeps a leading hyphen from producing an empty prefix; e.g. "en-US" adds
            // "en".
            if (sep > 0)
            {
                yield return locale.Substring(0, sep);
            }

            string[] suffixes = { StringLookup.sfz(-1029433956), StringLookup.sfz(-1029363339), StringLookup.sfz(-1029433975) };
            foreach (var suffix in suffixes)
            {
                // The length check stops a locale equal to a suffix from yielding an empty string.
                // Repeated candidates are not removed.
                if (locale.EndsWith(suffix, StringComparison.Ordinal) && locale.Length > suffix.Length)
                {
                    yield return locale.Substring(0, locale.Length - suffix.Length);
                }
            }
        }
    }
