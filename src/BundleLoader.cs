/*
 * Loads one response for the owning host and records the outcome on this object. LoadBundleAsync
 * builds a client from a LoadRequest's page size, fit flags and zoom, then fetches either by a
 * single address or by an address plus key. On success it stores the result in Result; on failure
 * it stores the error in LastError. Exceptions from the fetch are caught here rather than passed
 * to the awaiting caller, so callers read Result, LastError and LastRequest afterwards. The nested
 * types only hold data for requests, results, viewport positions, sort entries, render settings
 * and lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

internal sealed partial class BundleLoader
{
    internal string PrimaryUrl;
    internal string FallbackUrl;
    internal string FallbackKey;
    internal bool IsFallbackEnabled;
    internal byte[] Payload;
    internal bool IsLoaded;
    internal float Progress;
    internal bool IsCancelled;
    internal ResponseData Source;
    internal float Scale;
    /// <summary>
    /// Weight starts at 1, while the other numeric fields start at 0.
    /// </summary>
    internal float Weight = 1f;
    internal List<PendingItem> Items;
    internal Task LoadTask;
    internal LoadRequest LastRequest;
    internal LoadResult Result;
    internal Exception LastError;
    internal Newtonsoft.Json.Linq.JArray JsonData;
    internal string Tag;
    internal readonly PdfElementBase Host;
    
    internal BundleLoader(PdfElementBase host)
    {
        Host = host;
    }

    /// <summary>
    /// Cancellation ends the call quietly, and other failures are kept in LastError. Result is
    /// assigned only on success, so a failed call leaves the previous Result in place.
    /// </summary>
    internal async Task LoadBundleAsync(LoadRequest request, CancellationToken cancellationToken)
    {
        try
        {
            ApiClient client = CreateClient(request.PageWidth, request.PageHeight, request.FitWidth, request.Zoom, request.FitHeight);
            ResponseInfo response;
            // With IsFallbackEnabled set, the fetch uses PrimaryUrl alone. When it is clear,
            // FallbackUrl is sent together with FallbackKey.
            if (IsFallbackEnabled)
            {
                response = await client.ConvertUrlAsync(PrimaryUrl, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                response = await client.ConvertHtmlAsync(FallbackUrl, FallbackKey, cancellationToken).ConfigureAwait(false);
            }
            // The new Result is built from the client plus three values read off the response.
            Result = LoadResult.FromResponse(client, response.GetData(), response.GetStatistics(), response.GetText());
        }
        catch (OperationCanceledException)
        {
            // Cancellation returns before LastRequest is updated, so LastRequest still names the
            // previous request and LastError is not touched.
            return;
        }
        catch (Exception ex) when (Host.GetExportOptions().GetErrorHandler().Handle(ex))
        {
            // The filter runs before the stack unwinds. An exception the host's check accepts is
            // stored unchanged.
            LastError = ex;
        }
        catch (Exception ex)
        {
            // Any other exception is replaced by a new error built from a fixed prefix and the
            // original message, so the original type and stack trace are not kept.
            LastError = Host.GetExportOptions().GetErrorHandler().Handle(bvj.sfz(-1029347826) + ex.Message);
        }
        // Reached after success or after a stored error, but never after cancellation.
        LastRequest = request;
    }

    /// <summary>
    /// A client for pages of the given size (points, no margins). The viewport is as wide as the
    /// page (4/3 px per pt) when the content is fitted to the width, and as high as the page when
    /// it is fitted to the height; a positive zoom scales the content.
    /// </summary>
    internal static ApiClient CreateClient(float pageWidth, float pageHeight, bool fitWidth, float zoom, bool fitHeight)
    {
        ApiClient client = new ApiClient();
        client.PageSize(new AssetIndex(pageWidth, pageHeight));
        client.MarginLeft(0);
        client.MarginRight(0);
        client.MarginTop(0);
        client.MarginBottom(0);
        if (fitWidth)
        {
            client.ViewportWidth((int)Math.Round(pageWidth * 4.0 / 3.0));
        }
        if (fitHeight)
        {
            client.ViewportHeight((int)Math.Round(pageHeight * 4.0 / 3.0));
        }
        if (zoom > 0)
        {
            client.ScalePercent((int)Math.Round(zoom * 100));
        }
        return client;
    }

    internal sealed class ViewportState
    {
        public int Index;

        public PageContent Content;

        public float X;

        public float Y;

        public float Width;

        public float Height;

        public float Scale;

        /// <summary>
        /// Starts at float.MaxValue, so any real bottom value compares below it until one is
        /// assigned.
        /// </summary>
        public float MaxBottom = float.MaxValue;

        public ViewportState()
        {

        }
    }
    internal struct LoadRequest
    {
        public float PageWidth;

        public float PageHeight;

        public float Zoom;

        public bool FitWidth;

        public bool FitHeight;
    }
    
    internal sealed partial class LoadResult
    {
        public byte[] Data;

        public ConversionStatistics Info;

        public string Text;

        public bool Success;

        public ResponseData Response;

        public float Scale;

        public Newtonsoft.Json.Linq.JArray Items;

        public string Error;

        /// <summary>
        /// A successful result: the output bytes, statistics and log of a response, with the
        /// client's layout data, zoom and access log.
        /// </summary>
        internal static LoadResult FromResponse(ApiClient client, byte[] data, ConversionStatistics info, string text)
        {
            return new LoadResult { Data = data, Info = info, Text = text, Success = true, Response = client.GetResponse(), Scale = client.ScalePercent() / 100f, Items = client.AccessLog() };
        }
    }
    internal sealed class SortEntry
    {
        public PageContent Content;

        public int Index;

        public float Weight;

        public string Key;

        public int Order;
    }

    internal struct RenderSettings
    {
        public float MarginLeft;

        public float MarginTop;

        public float MarginRight;

        public float MarginBottom;

        public float PageWidth;

        public float PageHeight;

        public float Scale;

        public float OffsetX;

        public float OffsetY;

        public bool FitWidth;

        public bool FitHeight;

        public bool KeepAspect;
    }
    private sealed class Offset
    {
        public float X;

        public float Y;
    }
    private sealed class LookupTables
    {
        public Dictionary<string, KeyValuePair<PageContent, Rect>> ContentByKey;

        public Dictionary<DocumentRenderer, PageContent> ContentByRenderer;

        public Dictionary<float, FontBase> FontsBySize;

        public bool IsInitialized;

        public DocumentEngine Locale;
    }
    private sealed class ItemHolder
    {
        public PendingItem Item;
    }
}
