/*
 * Collects the non-empty byte content of every stream in a value list. The value and each entry
 * are resolved through PatternTools.Unwrap, and entries of other kinds are skipped. A stream whose
 * Decode or GetRawBytes call throws is passed over rather than ending the sequence.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;

internal static partial class SignatureVerifier
    {
        private static IEnumerable<byte[]> EnumerateByteChunks(NodeValue value)
        {
            ValueList items = PatternTools.Unwrap(value) as ValueList;
            if (items == null)
            {
                yield break;
            }

            for (int i = 0; i < items.Count(); i++)
            {
                PdfStreamObject cs = PatternTools.Unwrap(items[i]) as PdfStreamObject;
                if (cs == null)
                {
                    continue;
                }

                byte[] data;
                try
                {
                    // Decode runs before GetRawBytes on each stream, and a throw from either drops only that
                    // entry.
                    cs.Decode();
                    data = cs.GetRawBytes();
                }
                catch
                {
                    continue;
                }

                // Null and zero-length arrays are dropped too, so callers only see data with
                // content.
                if (data != null && data.Length > 0)
                {
                    yield return data;
                }
            }
        }
    }
