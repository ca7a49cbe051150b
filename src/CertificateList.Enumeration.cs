/*
 * Yields the held certificates lazily. Because iterator bodies are deferred, the disposal check
 * runs on the first MoveNext, not at the call.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;
using System.Security.Cryptography.X509Certificates;

internal sealed partial class CertificateList
    {
        private IEnumerable<X509Certificate2> EnumerateCertificates()
        {
            ThrowIfDisposed();
            foreach (var cert in certificates)
            {
                yield return cert;
            }
        }
    }
