/*
 * EnumerateSampleData (the candidates GetDecodedSamples tries): yields up to two byte arrays from a stream object, first from GetDecodedBytes and then from GetRawBytes. A call
 * that throws or returns null is skipped, so the sequence may be empty.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;

internal static partial class BlobSources
    {
        private static IEnumerable<byte[]> EnumerateSampleData(PdfStreamObject stream)
        {
            byte[] first = null;
            try
            {
                first = stream.GetDecodedBytes();
            }
            catch (Exception)
            {
            }
            if (first != null) yield return first;
            byte[] second = null;
            try
            {
                second = stream.GetRawBytes();
            }
            catch (Exception)
            {
            }
            if (second != null) yield return second;
        }
    }
