/*
 * Converts a URL or an HTML string into a PdfDocument, synchronously or asynchronously, and keeps
 * details of the last successful conversion in ConversionResult. Every conversion path takes an
 * interlocked flag first, so a second conversion started on the same instance while one is in
 * progress throws InvalidOperationException. The flag is released in a finally block. Each
 * conversion builds a ConversionRunner over this instance, takes the document from the Owner field
 * of the returned DocumentEngine, and copies the runner's ConversionData into a new
 * HtmlToPdfResult. The explicit interface members hand that runner the options, header, footer and
 * page numbering, and apply document information, security and viewer preferences to the produced
 * document.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal
{
    /// <summary>
    /// HTML to PDF converter.
    /// </summary>
    public partial class HtmlToPdf : IHtmlConverter, PdfElementBase
    {
        /// <summary>
        /// Options, header and footer are created once per converter and returned by reference, so
        /// caller changes made before a conversion are seen by it.
        /// </summary>
        private HtmlToPdfOptions htmlOptions = new HtmlToPdfOptions();
        private PdfHeader pdfHeader = new PdfHeader();
        private PdfFooter pdfFooter = new PdfFooter();
        /// <summary>
        /// Stays null until a conversion completes, and is replaced only after a later conversion
        /// succeeds.
        /// </summary>
        private HtmlToPdfResult conversionResult;
        /// <summary>
        /// Separate from lockState: this flag changes only through SetRunning and is what the
        /// IHtmlConverter running query reports.
        /// </summary>
        private bool running;
        /// <summary>
        /// 0 when no conversion holds this converter and 1 while one does; changed only through
        /// AcquireLock and ReleaseLock.
        /// </summary>
        private int lockState;

        /// <summary>
        /// HTML To PDF converter constructor
        /// </summary>
        public HtmlToPdf()
        {
        }

        /// <summary>
        /// Static, so it reads no converter state.
        /// </summary>
        internal static AsyncGate CreateEngine()
        {
            return ConversionLimiter.GetGate();
        }

        /// <summary>
        /// Gets the HTML To PDF converter options object.
        /// </summary>
        public HtmlToPdfOptions Options
        {
            get { return htmlOptions; }
        }

        internal bool IsRunning()
        {
            return running;
        }

        internal void SetRunning(bool val)
        {
            running = val;
        }

        /// <summary>
        /// Gets the HTML To PDF converter header options object.
        /// </summary>
        public PdfHeader Header
        {
            get { return pdfHeader; }
        }

        /// <summary>
        /// Gets the HTML To PDF converter footer options object.
        /// </summary>
        public PdfFooter Footer
        {
            get { return pdfFooter; }
        }

        /// <summary>
        /// Gets the conversion result object details.
        /// </summary>
        public HtmlToPdfResult ConversionResult
        {
            get { return conversionResult; }
        }

        /// <summary>
        /// Converts URL to PDF document.
        /// </summary>
        /// <param name="url">URL to be converted</param>
        /// <returns>New PDF document</returns>
        public PdfDocument ConvertUrl(string url)
        {
            // Both null and the empty string are rejected here, before the conversion lock is
            // taken.
            if (String.IsNullOrEmpty(url))
            {
                throw new HtmlToPdfException(StringResources.sfz(-1029292915));
            }
            return ConvertInternal(url, null, null, true);
        }

        /// <summary>
        /// Converts HTML string to PDF document.
        /// </summary>
        /// <param name="htmlString">The HTML string</param>
        /// <returns>New PDF document</returns>
        public PdfDocument ConvertHtmlString(string htmlString)
        {
            return ConvertHtmlString(htmlString, null);
        }

        /// <summary>
        /// Converts HTML string to PDF document.
        /// </summary>
        /// <param name="htmlString">The HTML string</param>
        /// <param name="baseUrl">The Base URL used to resolve all relative URLs in the given HTML string.</param>
        /// <returns>New PDF document</returns>
        public PdfDocument ConvertHtmlString(string htmlString, string baseUrl)
        {
            // Only null is rejected; an empty string goes on to conversion.
            if (htmlString == null)
            {
                throw new HtmlToPdfException(StringResources.sfz(-1029292846));
            }
            return ConvertInternal(null, htmlString, baseUrl, false);
        }

        /// <summary>
        /// Asynchronously converts URL to PDF document.
        /// </summary>
        /// <param name="url">URL to be converted</param>
        /// <returns>Task tracking the asynchronous operation</returns>
        public Task<PdfDocument> ConvertUrlAsync(string url)
        {
            // Passing CancellationToken.None means this conversion cannot be cancelled.
            return ConvertUrlAsync(url, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously converts URL to PDF document.
        /// </summary>
        /// <param name="url">URL to be converted</param>
        /// <param name="cancellationToken">Token that cancels the conversion</param>
        /// <returns>Task tracking the asynchronous operation</returns>
        public Task<PdfDocument> ConvertUrlAsync(string url, CancellationToken cancellationToken)
        {
            // Same check as ConvertUrl, reported through the returned task.
            if (String.IsNullOrEmpty(url))
            {
                return FaultedTask<PdfDocument>(new HtmlToPdfException(StringResources.sfz(-1029292915)));
            }
            return ConvertInternalAsync(url, null, null, true, cancellationToken);
        }

        /// <summary>
        /// Asynchronously converts HTML string to PDF document.
        /// </summary>
        /// <param name="htmlString">The HTML string</param>
        /// <returns>Task tracking the asynchronous operation</returns>
        public Task<PdfDocument> ConvertHtmlStringAsync(string htmlString)
        {
            return ConvertHtmlStringAsync(htmlString, null, CancellationToken.None);
        }

        public Task<PdfDocument> ConvertHtmlStringAsync(string htmlString, CancellationToken cancellationToken)
        {
            return ConvertHtmlStringAsync(htmlString, null, cancellationToken);
        }

        /// <summary>
        /// Asynchronously converts HTML string to PDF document.
        /// </summary>
        /// <param name="htmlString">The HTML string</param>
        /// <param name="baseUrl">The Base URL used to resolve all relative URLs in the given HTML string.</param>
        /// <returns>Task tracking the asynchronous operation</returns>
        public Task<PdfDocument> ConvertHtmlStringAsync(string htmlString, string baseUrl)
        {
            return ConvertHtmlStringAsync(htmlString, baseUrl, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously converts HTML string to PDF document.
        /// </summary>
        /// <param name="htmlString">The HTML string</param>
        /// <param name="baseUrl">The Base URL used to resolve all relative URLs in the given HTML string.</param>
        /// <param name="cancellationToken">Token that cancels the conversion</param>
        /// <returns>Task tracking the asynchronous operation</returns>
        public Task<PdfDocument> ConvertHtmlStringAsync(string htmlString, string baseUrl, CancellationToken cancellationToken)
        {
            // Same check as ConvertHtmlString, reported through the returned task.
            if (htmlString == null)
            {
                return FaultedTask<PdfDocument>(new HtmlToPdfException(StringResources.sfz(-1029292846)));
            }
            return ConvertInternalAsync(null, htmlString, baseUrl, false, cancellationToken);
        }

        /// <summary>
        /// Returns a task that is already faulted with e, so callers see the error when they await
        /// the task rather than as a synchronous throw.
        /// </summary>
        internal static Task<T> FaultedTask<T>(Exception e)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();
            tcs.SetException(e);
            return tcs.Task;
        }

        // Conversion methods

        private void AcquireLock()
        {
            // Atomically sets the flag to 1 only if it was 0. For example, if a second thread
            // calls this while a conversion holds the flag, previous is 1 and that call throws.
            int previous = Interlocked.CompareExchange(ref lockState, 1, 0);
            if (previous != 0)
            {
                throw new InvalidOperationException(StringResources.sfz(-1029292808));
            }
        }

        private void ReleaseLock()
        {
            // The volatile write makes the cleared flag visible to other threads that later try
            // CompareExchange.
            Volatile.Write(ref lockState, 0);
        }

        private PdfDocument ConvertInternal(string url, string htmlString, string baseUrl, bool urlconversion)
        {
            // The lock is taken outside the try block, so a rejected call does not run ReleaseLock
            // and clear the flag owned by the running conversion.
            AcquireLock();
            try
            {
                ConversionRunner renderer = new ConversionRunner(this);
                DocumentEngine invokeResult = renderer.Convert(url, htmlString, baseUrl, urlconversion);
                // The result is stored only after the runner returns normally; if it throws,
                // ConversionResult keeps the previous conversion's value.
                conversionResult = BuildResult(renderer.GetConversionData());
                return (PdfDocument)invokeResult.Owner;
            }
            finally
            {
                ReleaseLock();
            }
        }

        private async Task<PdfDocument> ConvertInternalAsync(string url, string htmlString, string baseUrl, bool urlconversion, CancellationToken cancellationToken)
        {
            // An exception from AcquireLock inside this async method is captured in the returned
            // task instead of being thrown to the caller directly.
            AcquireLock();
            try
            {
                ConversionRunner renderer = new ConversionRunner(this);
                // ConfigureAwait(false) resumes on a thread-pool thread without the caller's
                // context. The lock stays held across the await until the finally block runs.
                DocumentEngine invokeResult = await renderer.ConvertAsync(url, htmlString, baseUrl, urlconversion, cancellationToken).ConfigureAwait(false);
                conversionResult = BuildResult(renderer.GetConversionData());
                return (PdfDocument)invokeResult.Owner;
            }
            finally
            {
                ReleaseLock();
            }
        }

        private static HtmlToPdfResult BuildResult(ConversionData result)
        {
            HtmlToPdfResult conversionResult = new HtmlToPdfResult();

            conversionResult.SetPdfPageCount(result.PageCount);
            // The count before the limit is the sum of the two counts; for example, PageCount 5 and PagesOverLimit
            // 3 give 8.
            conversionResult.SetPdfPageCountBeforeLimit(result.PageCount + result.PagesOverLimit);
            conversionResult.SetWebPageSize(new SizeF(result.WebPageSize.GetWidth(), result.WebPageSize.GetHeight()));
            conversionResult.SetPdfPageSize(new SizeF(result.PdfPageSize.GetWidth(), result.PdfPageSize.GetHeight()));
            conversionResult.SetPdfPageScaleFactor(result.PageScaleFactor);
            conversionResult.PdfPageLastIndex = result.LastPageIndex;
            conversionResult.PdfPageLastRectangle = new RectangleF(result.LastPageRectangle.GetX(), result.LastPageRectangle.GetY(), result.LastPageRectangle.GetWidth(), result.LastPageRectangle.GetHeight());

            // When PageRectangles is null, SetPdfPagesRectangles is never called, so the result keeps
            // whatever page rectangles it starts with.
            if (result.PageRectangles != null)
            {
                RectangleF[] rects = new RectangleF[result.PageRectangles.Length];
                for (int i = 0; i < result.PageRectangles.Length; ++i)
                {
                    rects[i] = new RectangleF(result.PageRectangles[i].GetX(), result.PageRectangles[i].GetY(), result.PageRectangles[i].GetWidth(), result.PageRectangles[i].GetHeight());
                }
                conversionResult.SetPdfPagesRectangles(rects);
            }

            // WebPageInformation is created and filled only when HasWebPageInformation is set; otherwise it is left
            // unset on the result.
            if (result.HasWebPageInformation)
            {
                conversionResult.SetWebPageInformation(new WebPageInformation());
                conversionResult.WebPageInformation.Title = result.Title;
                conversionResult.WebPageInformation.Keywords = result.Keywords;
                conversionResult.WebPageInformation.Description = result.Description;
            }

            conversionResult.SetConsoleLog(result.ConsoleLog);

            return conversionResult;
        }

        PdfExportOptions PdfElementBase.GetExportOptions()
        {
            return DefaultValues.SharedExportOptions;
        }

        IPdfConversionSettings IHtmlConverter.GetOptions()
        {
            return Options;
        }

        ISectionContainer IHtmlConverter.GetHeader()
        {
            return Header;
        }

        ISectionContainer IHtmlConverter.GetFooter()
        {
            return Footer;
        }

        IEnumerable<SectionRenderer> IHtmlConverter.GetSectionRenderers(bool printMediaType)
        {
            // The iterator is returned without being enumerated here. The flag selects the
            // header (true) or the footer (false).
            return GetSectionsToConvert(printMediaType);
        }

        int IHtmlConverter.GetFirstPageNumber(bool isHeader)
        {
            // Any false value selects the footer, so only true selects the header's first page
            // number.
            if (!isHeader)
            {
                return Footer.FirstPageNumber;
            }
            return Header.FirstPageNumber;
        }

        DocumentEngine IHtmlConverter.CreateDocument(PdfStandardCode document)
        {
            return new PdfDocument(document).impl;
        }

        void IHtmlConverter.ApplyDocumentOptions(DocumentEngine result)
        {
            // The order below writes document information first, then security options, then
            // viewer preferences, all taken from the current Options.
            PdfDocument pdfDocument = (PdfDocument)result.Owner;
            DocumentOptionsApplier.Apply(pdfDocument, Options.PdfDocumentInformation);
            DocumentOptionsApplier.Apply(pdfDocument, Options.SecurityOptions);
            DocumentOptionsApplier.Apply(pdfDocument, Options.ViewerPreferences);
        }

        void IHtmlConverter.SetHtmlRequest(string html, List<IndexedSource> httpPostParameters, string httpPostUsername, string httpPostPassword, string httpCookiesUsername, string httpCookiesPassword)
        {
            ConverterSettings settings = Options.GetCssSelectorSet().GetSettings();
            string htmlContent = html;
            // The delegate is created lazily and cached in a static field. This is unsynchronized,
            // so concurrent first calls may each build one, and the last assignment is kept.
            Converter<IndexedSource, FontEntry> converter = ConverterCache.cachedConverter;
            if (converter == null)
            {
                converter = new Converter<IndexedSource, FontEntry>(ConverterCache.Instance.ConvertPostParameter);
                ConverterCache.cachedConverter = converter;
            }
            // httpPostParameters must not be null, because ConvertAll is called on it to map each
            // IndexedSource to a FontEntry before the settings receive the source.
            settings.AddReport(new HtmlRequestInfo(htmlContent, httpPostParameters.ConvertAll<FontEntry>(converter).ToArray(), httpPostUsername, httpPostPassword, httpCookiesUsername, httpCookiesPassword));
        }

        bool IHtmlConverter.IsRunning()
        {
            return IsRunning();
        }

        [Serializable]
        private sealed partial class ConverterCache
        {
            /// <summary>
            /// Shared by every converter instance; it is null until the first post-parameter call
            /// fills it.
            /// </summary>
            public static Converter<IndexedSource, FontEntry> cachedConverter;
            public static readonly ConverterCache Instance = new ConverterCache();

            /// <summary>
            /// A post parameter as the entry the converter settings keep for it.
            /// </summary>
            internal FontEntry ConvertPostParameter(IndexedSource source)
            {
                return new FontEntry();
            }
        }
    }
}
