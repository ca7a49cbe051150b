/*
 * Sends a serialized Manifest to the remote converter service over one shared HttpClient and
 * parses the reply back into a Manifest. SendRequestAsync runs every attempt under a single
 * timeout and retries up to three times after a delay when the service answers 503. Every failure
 * except caller cancellation becomes a DocumentException that carries the request's document id.
 * ReadStreamAsync buffers a whole response body into a byte array.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class RemoteFetcher
{
    /// <summary>
    /// Created by anid on first access. The default Lazy mode is thread-safe, so concurrent first
    /// callers still get one client, which every instance and request then shares.
    /// </summary>
    private static readonly Lazy<HttpClient> SharedClient = new Lazy<HttpClient>(anid);
    /// <summary>
    /// Keys are compared ordinally, so keys that differ only in case or culture stay separate
    /// entries.
    /// </summary>
    private static readonly ConcurrentDictionary<string, RemoteFetcher> Instances = new ConcurrentDictionary<string, RemoteFetcher>(StringComparer.Ordinal);

    private readonly Uri senderUri;
    private readonly string serviceKey;
    private readonly BackendKind backend;
    private readonly string serviceUrl;

    private RemoteFetcher(Uri senderUri, string serviceKey, BackendKind backend)
    {
        this.senderUri = senderUri;
        this.serviceKey = serviceKey;
        this.backend = backend;
        // serviceUrl only appears in the error messages built below.
        serviceUrl = backend.ztj() + "]";
    }

    /// <summary>
    /// The payload is serialized once and resent unchanged on each retry. documentId is created
    /// once per call, so every attempt and every error message for one request report the same id.
    /// </summary>
    private async Task<Manifest> SendRequestAsync(string path, Manifest result, bool retryOnBusy, int timeoutMs, CancellationToken cancelToken)
    {
        byte[] payload = result.amhc();
        string documentId = Guid.NewGuid().ToString("N");

        // A zero or negative timeout falls back to 120000 ms. For example, timeoutMs 0 becomes
        // 120000, and a timeout message then reports "120 seconds".
        if (timeoutMs <= 0)
        {
            timeoutMs = 120000;
        }

        // The linked source fires on caller cancellation or when the timeout elapses. The single
        // CancelAfter covers all attempts and retry delays together, not each attempt on its own.
        using (CancellationTokenSource timeoutSource = CancellationTokenSource.CreateLinkedTokenSource(cancelToken))
        {
            timeoutSource.CancelAfter(timeoutMs);

            // The loop has no exit test and ends only by return or throw. attempt < 3 allows
            // retries after 503s on attempts 0, 1 and 2; a fourth 503 on attempt 3 falls to the
            // else branch and is thrown as a non-2xx status.
            for (int attempt = 0; ; attempt++)
            {
                HttpResponseMessage response = null;

                try
                {
                    // A new request message is built for each attempt because HttpClient refuses
                    // to send the same HttpRequestMessage twice. ResponseHeadersRead returns as
                    // soon as headers arrive, leaving the body to be read below.
                    using (HttpRequestMessage request = vpy(path, payload, documentId))
                    {
                        response = await SharedClient.Value.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, timeoutSource.Token).ConfigureAwait(false);
                    }

                    int statusCode = (int)response.StatusCode;

                    if (statusCode == 503 && attempt < 3)
                    {
                        // The delay is computed from the response before the response is disposed.
                        // response is set to null so the finally block does not dispose it a
                        // second time.
                        TimeSpan delay = vpy(response, attempt);
                        response.Dispose();
                        response = null;

                        // When retryOnBusy is true the thread blocks on the token's wait handle.
                        // WaitOne returns true only if the token was cancelled first, which is
                        // then rethrown as OperationCanceledException; otherwise Task.Delay waits
                        // asynchronously and throws on cancellation.
                        if (retryOnBusy)
                        {
                            if (timeoutSource.Token.WaitHandle.WaitOne(delay))
                            {
                                timeoutSource.Token.ThrowIfCancellationRequested();
                            }
                        }
                        else
                        {
                            await Task.Delay(delay, timeoutSource.Token).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        // The body is read before the status check, so a failing reply's body can
                        // go into the exception.
                        byte[] body = await vpy(response, retryOnBusy, timeoutSource.Token).ConfigureAwait(false);

                        if (statusCode < 200 || statusCode > 299)
                        {
                            throw vpy(statusCode, response.ReasonPhrase, body, documentId);
                        }

                        using (var bodyStream = new MemoryStream(body))
                        {
                            return Manifest.amhd(bodyStream);
                        }
                    }
                }
                catch (OperationCanceledException) when (cancelToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException(cancelToken);
                }
                catch (OperationCanceledException timeoutException)
                {
                    throw new DocumentException("[HTML-TO-PDF-WS] Conversion request timed out at URL: [" + serviceUrl + "]. Sender: [" + senderUri?.ToString() + "]. Timeout: [" + (timeoutMs / 1000) + " seconds]. DocumentId: [" + documentId + "]", 504, "[HTML-TO-PDF-WS] Timed out waiting for converter service please try again later.", timeoutException);
                }
                catch (HttpRequestException requestException)
                {
                    throw new DocumentException("[HTML-TO-PDF-WS] Can't reach the converter service on URL: [" + serviceUrl + "]. Sender: [" + senderUri?.ToString() + "]. Reason: [" + vpy(requestException).Message + "]. DocumentId: [" + documentId + "]", 0, "[HTML-TO-PDF-WS] Can't reach the converter service please provide a valid URL.", requestException);
                }
                catch (InvalidDataException dataException)
                {
                    throw new DocumentException("[HTML-TO-PDF-WS] Converter service returned an invalid response on URL: [" + serviceUrl + "]. Sender: [" + senderUri?.ToString() + "]. Reason: [" + dataException.Message + "]. DocumentId: [" + documentId + "]", 0, "[HTML-TO-PDF-WS] Invalid response from converter service.", dataException);
                }
                catch (IOException ioException)
                {
                    throw new DocumentException("[HTML-TO-PDF-WS] I/O failure while communicating with converter service at URL: [" + serviceUrl + "]. Sender: [" + senderUri?.ToString() + "]. Reason: [" + vpy(ioException).Message + "]. DocumentId: [" + documentId + "]", 0, "[HTML-TO-PDF-WS] Transport error while communicating with converter service.", ioException);
                }
                finally
                {
                    if (response != null)
                    {
                        response.Dispose();
                    }
                }
            }
        }
    }

    /// <summary>
    /// The token only governs the copy, not ReadAsStreamAsync. The copy uses an 81920-byte buffer,
    /// and empty content yields a zero-length array.
    /// </summary>
    private static async Task<byte[]> ReadStreamAsync(HttpResponseMessage response, CancellationToken cancelToken)
    {
        using (var buffer = new MemoryStream())
        {
            using (Stream content = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            {
                await content.CopyToAsync(buffer, 81920, cancelToken).ConfigureAwait(false);
            }

            return buffer.ToArray();
        }
    }
}
