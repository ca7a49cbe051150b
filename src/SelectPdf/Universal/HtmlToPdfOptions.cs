/*
 * Holds every setting for one HTML-to-PDF conversion and hands them to the rendering engine
 * through several narrow interfaces. Callers set public properties, and fill the collections and
 * sub-option objects that are created with the instance. The engine never reads those properties
 * directly: it calls the explicit interface methods, which cast the enums to engine codes, resolve
 * page dimensions, fold grouped internal values into argument lists, or return fixed values.
 * Internal get/set pairs carry values that only the assembly itself sets. Apart from the two
 * clamped compression properties, no setter validates, so every value reaches the engine exactly
 * as stored.
 */
namespace SelectPdf.Universal
{
    /// <summary>
    /// The interface methods below are explicit implementations, so they can be reached only
    /// through an interface reference. They read the same backing fields as the public properties,
    /// so a property change shows up in the next interface call.
    /// </summary>
    public class HtmlToPdfOptions : IPdfConversionSettings, IPdfSettingsProvider, IConversionRequest, IPdfDocumentOptions, IConverterOptions
    {
        /// <summary>
        /// The enum casts here and in the other Get methods convert by underlying numeric value.
        /// Each public enum and its engine code enum must therefore keep the same numbering:
        /// reordering one of them would map to the wrong member without any error.
        /// </summary>
        PdfColorSpaceCode IPdfDocumentOptions.GetColorSpace()
        {
            return (PdfColorSpaceCode)ColorSpace;
        }

        PdfCompressionCode IPdfDocumentOptions.GetCompressionLevel()
        {
            return (PdfCompressionCode)PdfCompressionLevel;
        }

        PdfOrientationCode IPdfDocumentOptions.GetPageOrientation()
        {
            return (PdfOrientationCode)PdfPageOrientation;
        }

        CssMediaTypeCode IPdfSettingsProvider.GetCssMediaType()
        {
            return (CssMediaTypeCode)CssMediaType;
        }

        /// <summary>
        /// Fixed answers: authentication mode is always Automatic, whatever the Authentication
        /// object holds.
        /// </summary>
        AutoMode IConversionRequest.GetAuthenticationMode()
        {
            return AutoMode.Automatic;
        }

        /// <summary>
        /// None of the three download-cookie getters reads HttpCookies. They always return null, so
        /// the engine gets no download-cookie settings from this type.
        /// </summary>
        string IConversionRequest.GetDownloadCookieDomain()
        {
            return null;
        }

        string IConversionRequest.GetDownloadCookieName()
        {
            return null;
        }

        string[] IConversionRequest.GetDownloadCookieNames()
        {
            return null;
        }

        /// <summary>
        /// Always None. The ViewerPreferences object is not consulted by this method.
        /// </summary>
        OptionFlags IPdfDocumentOptions.GetViewerFlags()
        {
            return OptionFlags.None;
        }

        /// <summary>
        /// The four margins are plain ints with no range check, so negative values are stored and
        /// passed on unchanged.
        /// </summary>
        public int MarginLeft
        {
            get
            {
                return marginLeft;
            }
            set
            {
                marginLeft = value;
            }
        }

        private int marginLeft;

        public int MarginRight
        {
            get
            {
                return marginRight;
            }
            set
            {
                marginRight = value;
            }
        }

        private int marginRight;

        public int MarginTop
        {
            get
            {
                return marginTop;
            }
            set
            {
                marginTop = value;
            }
        }

        private int marginTop;

        public int MarginBottom
        {
            get
            {
                return marginBottom;
            }
            set
            {
                marginBottom = value;
            }
        }

        private int marginBottom;

        /// <summary>
        /// Defaults to Normal. GetCompressionLevel casts it to the engine's code by numeric value.
        /// </summary>
        public PdfCompressionLevel PdfCompressionLevel
        {
            get
            {
                return pdfCompressionLevel;
            }
            set
            {
                pdfCompressionLevel = value;
            }
        }

        private PdfCompressionLevel pdfCompressionLevel = SelectPdf.Universal.PdfCompressionLevel.Normal;

        /// <summary>
        /// Stored separately from JpegCompressionLevel, so turning JPEG compression off leaves the
        /// level intact for when it is turned back on.
        /// </summary>
        public bool JpegCompressionEnabled
        {
            get
            {
                return jpegCompressionEnabled;
            }
            set
            {
                jpegCompressionEnabled = value;
            }
        }

        private bool jpegCompressionEnabled = true;

        /// <summary>
        /// The setter clamps the value to 0..100 rather than throwing. Setting 150 stores 100 and
        /// setting -5 stores 0. The default is 10.
        /// </summary>
        public int JpegCompressionLevel
        {
            get
            {
                return jpegCompressionLevel;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 100)
                {
                    value = 100;
                }
                jpegCompressionLevel = value;
            }
        }

        private int jpegCompressionLevel = 10;

        /// <summary>
        /// Negative input is stored as 0, so -1 becomes 0, which is also the default. Larger values
        /// pass through unchanged.
        /// </summary>
        public int ImagesMaxResolution
        {
            get
            {
                return imagesMaxResolution;
            }
            set
            {
                imagesMaxResolution = (value < 0) ? 0 : value;
            }
        }

        private int imagesMaxResolution;

        /// <summary>
        /// Defaults to A4. Choosing Custom switches GetPageDimensions over to PdfPageCustomSize.
        /// </summary>
        public PdfPageSize PdfPageSize
        {
            get
            {
                return pdfPageSize;
            }
            set
            {
                pdfPageSize = value;
            }
        }

        private PdfPageSize pdfPageSize = SelectPdf.Universal.PdfPageSize.A4;

        bool IPdfDocumentOptions.IsCustomPageSize()
        {
            return this.PdfPageSize == SelectPdf.Universal.PdfPageSize.Custom;
        }

        /// <summary>
        /// Named sizes are resolved by PageSizeResolver.GetSize. Only Custom reads PdfPageCustomSize,
        /// and its Width and Height are copied into a new AssetIndex. Orientation is not
        /// applied here; it travels separately through GetPageOrientation.
        /// </summary>
        AssetIndex IPdfDocumentOptions.GetPageDimensions()
        {
            if (this.PdfPageSize != SelectPdf.Universal.PdfPageSize.Custom)
            {
                return PageSizeResolver.GetSize(this.PdfPageSize);
            }
            SelectPdf.Universal.Drawing.SizeF pdfPageCustomSize = PdfPageCustomSize;
            return new AssetIndex(pdfPageCustomSize.Width, PdfPageCustomSize.Height);
        }

        /// <summary>
        /// Ignored unless PdfPageSize is Custom. Setting a size alone does not switch the page size
        /// to Custom.
        /// </summary>
        public SelectPdf.Universal.Drawing.SizeF PdfPageCustomSize
        {
            get
            {
                return pdfPageCustomSize;
            }
            set
            {
                pdfPageCustomSize = value;
            }
        }

        private SelectPdf.Universal.Drawing.SizeF pdfPageCustomSize = new SelectPdf.Universal.Drawing.SizeF(595.28f, 841.89f);

        /// <summary>
        /// An unassigned enum field, so it starts at the enum's zero-valued member.
        /// </summary>
        public PdfPageOrientation PdfPageOrientation
        {
            get
            {
                return pdfPageOrientation;
            }
            set
            {
                pdfPageOrientation = value;
            }
        }

        private PdfPageOrientation pdfPageOrientation;

        public bool DisplayHeader
        {
            get
            {
                return displayHeader;
            }
            set
            {
                displayHeader = value;
            }
        }

        private bool displayHeader;

        public bool DisplayFooter
        {
            get
            {
                return displayFooter;
            }
            set
            {
                displayFooter = value;
            }
        }

        private bool displayFooter;

        public bool ExternalLinksEnabled
        {
            get
            {
                return externalLinksEnabled;
            }
            set
            {
                externalLinksEnabled = value;
            }
        }

        private bool externalLinksEnabled = true;

        public bool InternalLinksEnabled
        {
            get
            {
                return internalLinksEnabled;
            }
            set
            {
                internalLinksEnabled = value;
            }
        }

        private bool internalLinksEnabled = true;

        /// <summary>
        /// The width defaults to 1024. WebPageHeight defaults to 0 because its field is never
        /// initialized.
        /// </summary>
        public int WebPageWidth
        {
            get
            {
                return webPageWidth;
            }
            set
            {
                webPageWidth = value;
            }
        }

        private int webPageWidth = 1024;

        public int WebPageHeight
        {
            get
            {
                return webPageHeight;
            }
            set
            {
                webPageHeight = value;
            }
        }

        private int webPageHeight;

        public bool WebPageFixedSize
        {
            get
            {
                return webPageFixedSize;
            }
            set
            {
                webPageFixedSize = value;
            }
        }

        private bool webPageFixedSize;

        /// <summary>
        /// Raw stored value with no encoding or decoding. GetDecodedPath and SetEncodedPath run
        /// values through StringEncoder.TryDecode and StringEncoder.Encode on the way out and in.
        /// </summary>
        internal string GetPathOption()
        {
            return pathOption;
        }

        internal void SetPathOption(string value)
        {
            pathOption = value;
        }

        private string pathOption;

        /// <summary>
        /// Returns the decoded text only when the TryDecode overload with an out parameter reports
        /// success. Otherwise it returns null, so a missing value and one that cannot be decoded
        /// look the same to callers.
        /// </summary>
        internal string GetDecodedPath()
        {
            string decoded;
            if (StringEncoder.TryDecode(GetPathOption(), out decoded))
            {
                return decoded;
            }
            return null;
        }

        /// <summary>
        /// A null or empty input stores null without calling Encode. A value set here can be read back
        /// through GetDecodedPath.
        /// </summary>
        internal void SetEncodedPath(string value)
        {
            SetPathOption(string.IsNullOrEmpty(value) ? null : StringEncoder.Encode(value));
        }

        /// <summary>
        /// Internal only, and never read by the interface methods shown here.
        /// </summary>
        internal HtmlToPdfStartupMode GetStartupMode()
        {
            return startupMode;
        }

        internal void SetStartupMode(HtmlToPdfStartupMode value)
        {
            startupMode = value;
        }

        private HtmlToPdfStartupMode startupMode;

        /// <summary>
        /// Starts as an empty string rather than null, so readers can use it without a null check
        /// until someone sets it to null.
        /// </summary>
        internal string GetHtmlSource()
        {
            return htmlSource;
        }

        internal void SetHtmlSource(string value)
        {
            htmlSource = value;
        }

        private string htmlSource = string.Empty;

        public bool JavaScriptEnabled
        {
            get
            {
                return javaScriptEnabled;
            }
            set
            {
                javaScriptEnabled = value;
            }
        }

        private bool javaScriptEnabled = true;

        public HtmlToPdfCssMediaType CssMediaType
        {
            get
            {
                return cssMediaType;
            }
            set
            {
                cssMediaType = value;
            }
        }

        private HtmlToPdfCssMediaType cssMediaType;

        public bool RenderPageOnTimeout
        {
            get
            {
                return renderPageOnTimeout;
            }
            set
            {
                renderPageOnTimeout = value;
            }
        }

        private bool renderPageOnTimeout;

        public bool DenyLocalFileAccess
        {
            get
            {
                return denyLocalFileAccess;
            }
            set
            {
                denyLocalFileAccess = value;
            }
        }

        private bool denyLocalFileAccess;

        public bool DrawBackground
        {
            get
            {
                return drawBackground;
            }
            set
            {
                drawBackground = value;
            }
        }

        private bool drawBackground = true;

        /// <summary>
        /// The cookie, header and POST-parameter collections are get-only and created with the
        /// instance, so they are never null unless mutated elsewhere. Callers add entries instead
        /// of replacing the collection. A NameValueCollection keeps several values under one key.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection HttpCookies
        {
            get
            {
                return httpCookies;
            }
        }

        private System.Collections.Specialized.NameValueCollection httpCookies = new System.Collections.Specialized.NameValueCollection();

        public System.Collections.Specialized.NameValueCollection HttpHeaders
        {
            get
            {
                return httpHeaders;
            }
        }

        private System.Collections.Specialized.NameValueCollection httpHeaders = new System.Collections.Specialized.NameValueCollection();

        public System.Collections.Specialized.NameValueCollection HttpPostParameters
        {
            get
            {
                return httpPostParameters;
            }
        }

        private System.Collections.Specialized.NameValueCollection httpPostParameters = new System.Collections.Specialized.NameValueCollection();

        /// <summary>
        /// Stored with no check; the default is 0. GetDelayBeforeConversion does not read this
        /// property and returns 0 whatever it holds.
        /// </summary>
        public int ConversionDelay
        {
            get
            {
                return conversionDelay;
            }
            set
            {
                conversionDelay = value;
            }
        }

        private int conversionDelay;

        /// <summary>
        /// The default is 60, with no range check on the setter.
        /// </summary>
        public int NavigationTimeout
        {
            get
            {
                return navigationTimeout;
            }
            set
            {
                navigationTimeout = value;
            }
        }

        private int navigationTimeout = 60;

        /// <summary>
        /// An alias for ConversionDelay with no storage of its own. Setting either property changes
        /// both: for example, MinPageLoadTime = 5 makes ConversionDelay read 5.
        /// </summary>
        [System.ObsoleteAttribute("Use ConversionDelay.")]
        public int MinPageLoadTime
        {
            get
            {
                return ConversionDelay;
            }
            set
            {
                ConversionDelay = value;
            }
        }

        /// <summary>
        /// An alias for NavigationTimeout that shares the same field.
        /// </summary>
        [System.ObsoleteAttribute("Use NavigationTimeout.")]
        public int MaxPageLoadTime
        {
            get
            {
                return NavigationTimeout;
            }
            set
            {
                NavigationTimeout = value;
            }
        }

        /// <summary>
        /// Like the other sub-option objects below, it is get-only and created at construction.
        /// Callers configure it by setting its members, and GetLoginUsername and GetLoginPassword
        /// read its Username and Password.
        /// </summary>
        public HtmlToPdfAuthenticationOptions Authentication
        {
            get
            {
                return authentication;
            }
        }

        private HtmlToPdfAuthenticationOptions authentication = new HtmlToPdfAuthenticationOptions();

        public HtmlToPdfDocumentInformation PdfDocumentInformation
        {
            get
            {
                return pdfDocumentInformation;
            }
        }

        private HtmlToPdfDocumentInformation pdfDocumentInformation = new HtmlToPdfDocumentInformation();

        public PdfSecurityOptions SecurityOptions
        {
            get
            {
                return securityOptions;
            }
        }

        private PdfSecurityOptions securityOptions = new PdfSecurityOptions();

        /// <summary>
        /// GetBookmarkSelectors and GetHierarchicalBookmarks read this object directly, with no
        /// null check, which relies on it always existing.
        /// </summary>
        public PdfBookmarkOptions PdfBookmarkOptions
        {
            get
            {
                return pdfBookmarkOptions;
            }
        }

        private PdfBookmarkOptions pdfBookmarkOptions = new PdfBookmarkOptions();

        /// <summary>
        /// Internal accessor with no setter, so the instance keeps the same ExtraSettings object
        /// for its whole life.
        /// </summary>
        internal ExtraSettings GetExtraSettings()
        {
            return extraSettings;
        }

        private ExtraSettings extraSettings = new ExtraSettings();

        public HtmlToPdfViewerPreferences ViewerPreferences
        {
            get
            {
                return viewerPreferences;
            }
        }

        private HtmlToPdfViewerPreferences viewerPreferences = new HtmlToPdfViewerPreferences();

        public HtmlToPdfProxyOptions ProxyOptions
        {
            get
            {
                return proxyOptions;
            }
        }

        private HtmlToPdfProxyOptions proxyOptions = new HtmlToPdfProxyOptions();

        /// <summary>
        /// Left unset it is the enum's zero member. GetPdfStandard converts it with
        /// PdfStandardMapper.GetPdfStandardSettings instead of a numeric cast.
        /// </summary>
        public PdfStandard PdfStandard
        {
            get
            {
                return pdfStandard;
            }
            set
            {
                pdfStandard = value;
            }
        }

        private PdfStandard pdfStandard;

        PdfStandardCode IPdfDocumentOptions.GetPdfStandard()
        {
            return PdfStandardMapper.GetPdfStandardSettings(this.PdfStandard);
        }

        public PdfColorSpace ColorSpace
        {
            get
            {
                return colorSpace;
            }
            set
            {
                colorSpace = value;
            }
        }

        private PdfColorSpace colorSpace;

        /// <summary>
        /// Static, so it is shared by every instance in the process and delegates to
        /// ConversionLimiter. Setting it through one options object changes the value seen by all
        /// others.
        /// </summary>
        public static int MaximumConcurrentConversions
        {
            get
            {
                return ConversionLimiter.GetLimit();
            }
            set
            {
                ConversionLimiter.SetLimit(value);
            }
        }

        internal bool GetSkipBlankPages()
        {
            return skipBlankPages;
        }

        internal void SetSkipBlankPages(bool value)
        {
            skipBlankPages = value;
        }

        private bool skipBlankPages;

        /// <summary>
        /// Internal flag. GetPdfPassThrough on IPdfConversionSettings returns this field unchanged.
        /// </summary>
        internal bool GetPdfPassThrough()
        {
            return pdfPassThrough;
        }

        internal void SetPdfPassThrough(bool value)
        {
            pdfPassThrough = value;
        }

        private bool pdfPassThrough;

        /// <summary>
        /// Created with the instance. GetSelectorList passes on whatever its GetNames method returns.
        /// </summary>
        internal CssSelectorSet GetCssSelectorSet()
        {
            return cssSelectorSet;
        }

        private CssSelectorSet cssSelectorSet = new CssSelectorSet();

        /// <summary>
        /// A nullable field records whether an engine was chosen for this instance. While it is
        /// empty, the getter returns GlobalProperties.RenderingEngine on every read, so a later
        /// change to the global setting still takes effect. Once a value is assigned, this instance
        /// keeps it, and there is no way here to go back to the global fallback.
        /// </summary>
        public RenderingEngine RenderingEngine
        {
            get
            {
                System.Nullable<RenderingEngine> engine = renderingEngine;
                if (!engine.HasValue)
                {
                    return GlobalProperties.RenderingEngine;
                }
                return engine.GetValueOrDefault();
            }
            set
            {
                renderingEngine = new System.Nullable<RenderingEngine>(value);
            }
        }

        private System.Nullable<RenderingEngine> renderingEngine;

        public string LFN
        {
            get
            {
                return lfn;
            }
            set
            {
                lfn = value;
            }
        }

        private string lfn;

        /// <summary>
        /// Defaults to true, while FitWideContent below defaults to false.
        /// </summary>
        public bool AllowContentHeightResize
        {
            get
            {
                return allowContentHeightResize;
            }
            set
            {
                allowContentHeightResize = value;
            }
        }

        private bool allowContentHeightResize = true;

        public bool FitWideContent
        {
            get
            {
                return fitWideContent;
            }
            set
            {
                fitWideContent = value;
            }
        }

        private bool fitWideContent;

        /// <summary>
        /// ManagedContentTrimming defaults to true and its mode defaults to Ink.
        /// GetContentTrimmingMode casts only the mode; the on/off flag is not part of that cast.
        /// </summary>
        public bool ManagedContentTrimming
        {
            get
            {
                return managedContentTrimming;
            }
            set
            {
                managedContentTrimming = value;
            }
        }

        private bool managedContentTrimming = true;

        public ManagedContentTrimmingMode ManagedContentTrimmingMode
        {
            get
            {
                return managedContentTrimmingMode;
            }
            set
            {
                managedContentTrimmingMode = value;
            }
        }

        private ManagedContentTrimmingMode managedContentTrimmingMode = SelectPdf.Universal.ManagedContentTrimmingMode.Ink;

        public bool LazyImagesLoadingEnabled
        {
            get
            {
                return lazyImagesLoadingEnabled;
            }
            set
            {
                lazyImagesLoadingEnabled = value;
            }
        }

        private bool lazyImagesLoadingEnabled = true;

        /// <summary>
        /// The default is 40, stored with no range check.
        /// </summary>
        public int LazyImagesLoadingDelay
        {
            get
            {
                return lazyImagesLoadingDelay;
            }
            set
            {
                lazyImagesLoadingDelay = value;
            }
        }

        private int lazyImagesLoadingDelay = 40;

        public bool WaitForWebFonts
        {
            get
            {
                return waitForWebFonts;
            }
            set
            {
                waitForWebFonts = value;
            }
        }

        private bool waitForWebFonts = true;

        /// <summary>
        /// The default is 60, the same as NavigationTimeout, but it has its own field.
        /// </summary>
        public int MaxConversionTime
        {
            get
            {
                return maxConversionTime;
            }
            set
            {
                maxConversionTime = value;
            }
        }

        private int maxConversionTime = 60;

        /// <summary>
        /// Starts as an empty string. GetPageRanges returns it as is, without parsing.
        /// </summary>
        public string PageRanges
        {
            get
            {
                return pageRanges;
            }
            set
            {
                pageRanges = value;
            }
        }

        private string pageRanges = string.Empty;

        /// <summary>
        /// Starts as an empty string rather than null, the same as PageRanges.
        /// </summary>
        public string WindowStatus
        {
            get
            {
                return windowStatus;
            }
            set
            {
                windowStatus = value;
            }
        }

        private string windowStatus = string.Empty;

        public bool EnableOfflineMode
        {
            get
            {
                return enableOfflineMode;
            }
            set
            {
                enableOfflineMode = value;
            }
        }

        private bool enableOfflineMode;

        public bool WebGlEnabled
        {
            get
            {
                return webGlEnabled;
            }
            set
            {
                webGlEnabled = value;
            }
        }

        private bool webGlEnabled;

        public HttpCacheMode HttpCache
        {
            get
            {
                return httpCache;
            }
            set
            {
                httpCache = value;
            }
        }

        private HttpCacheMode httpCache = HttpCacheMode.All;

        public bool ForceOutOfProcess
        {
            get
            {
                return forceOutOfProcess;
            }
            set
            {
                forceOutOfProcess = value;
            }
        }

        private bool forceOutOfProcess;

        /// <summary>
        /// Starts as an empty array. The setter also accepts null, which readers must then handle.
        /// </summary>
        public string[] ClickElementsSelectors
        {
            get
            {
                return clickElementsSelectors;
            }
            set
            {
                clickElementsSelectors = value;
            }
        }

        private string[] clickElementsSelectors = new string[0];

        /// <summary>
        /// The click delays default to 20 before and 200 after, both stored as given.
        /// </summary>
        public int ClickElementsDelayBefore
        {
            get
            {
                return clickElementsDelayBefore;
            }
            set
            {
                clickElementsDelayBefore = value;
            }
        }

        private int clickElementsDelayBefore = 20;

        public int ClickElementsDelayAfter
        {
            get
            {
                return clickElementsDelayAfter;
            }
            set
            {
                clickElementsDelayAfter = value;
            }
        }

        private int clickElementsDelayAfter = 200;

        public string PostLoadingScript
        {
            get
            {
                return postLoadingScript;
            }
            set
            {
                postLoadingScript = value;
            }
        }

        private string postLoadingScript;

        /// <summary>
        /// Stored separately from PostLoadingScript, whose own default is null.
        /// </summary>
        public int PostLoadingScriptDelayAfter
        {
            get
            {
                return postLoadingScriptDelayAfter;
            }
            set
            {
                postLoadingScriptDelayAfter = value;
            }
        }

        private int postLoadingScriptDelayAfter = 20;

        public string CustomCSS
        {
            get
            {
                return customCss;
            }
            set
            {
                customCss = value;
            }
        }

        private string customCss;

        /// <summary>
        /// Unlike the other sub-option objects, this one has a setter and can be set to null.
        /// GetLoginConfig covers that case by returning null.
        /// </summary>
        public LoginOptions LoginOptions
        {
            get
            {
                return loginOptions;
            }
            set
            {
                loginOptions = value;
            }
        }

        private LoginOptions loginOptions = new LoginOptions();

        /// <summary>
        /// Both paths are stored exactly as given, with no existence check.
        /// </summary>
        public string ChromiumEnginePath
        {
            get
            {
                return chromiumEnginePath;
            }
            set
            {
                chromiumEnginePath = value;
            }
        }

        private string chromiumEnginePath;

        public string ChromiumEngineTemporaryFilesPath
        {
            get
            {
                return chromiumEngineTemporaryFilesPath;
            }
            set
            {
                chromiumEngineTemporaryFilesPath = value;
            }
        }

        private string chromiumEngineTemporaryFilesPath;

        /// <summary>
        /// GetHeaderArguments passes this value to StreamListBuilder.BuildList as its first argument, in
        /// the same slot that GetFooterArguments fills with the footer template.
        /// </summary>
        internal string GetChromiumExtraArgs()
        {
            return chromiumExtraArgs;
        }

        internal void SetChromiumExtraArgs(string value)
        {
            chromiumExtraArgs = value;
        }

        private string chromiumExtraArgs;

        /// <summary>
        /// GetHeaderArguments passes this array as the second argument to BuildList.
        /// </summary>
        internal string[] GetCssFilePaths()
        {
            return cssFilePaths;
        }

        internal void SetCssFilePaths(string[] value)
        {
            cssFilePaths = value;
        }

        private string[] cssFilePaths;

        /// <summary>
        /// The single header stream and the header stream array are stored separately. Both go to
        /// BuildList in that order, the single stream before the array.
        /// </summary>
        internal System.IO.Stream GetHeaderStream()
        {
            return headerStream;
        }

        internal void SetHeaderStream(System.IO.Stream value)
        {
            headerStream = value;
        }

        private System.IO.Stream headerStream;

        internal System.IO.Stream[] GetHeaderStreams()
        {
            return headerStreams;
        }

        internal void SetHeaderStreams(System.IO.Stream[] value)
        {
            headerStreams = value;
        }

        private System.IO.Stream[] headerStreams;

        /// <summary>
        /// The first argument to BuildList in GetFooterArguments.
        /// </summary>
        internal string GetFooterTemplate()
        {
            return footerTemplate;
        }

        internal void SetFooterTemplate(string value)
        {
            footerTemplate = value;
        }

        private string footerTemplate;

        /// <summary>
        /// The second argument to BuildList in GetFooterArguments.
        /// </summary>
        internal string[] GetHtmlFragments()
        {
            return htmlFragments;
        }

        internal void SetHtmlFragments(string[] value)
        {
            htmlFragments = value;
        }

        private string[] htmlFragments;

        /// <summary>
        /// The footer stream and the footer stream array are the third and fourth arguments to BuildList
        /// in GetFooterArguments.
        /// </summary>
        internal System.IO.Stream GetFooterStream()
        {
            return footerStream;
        }

        internal void SetFooterStream(System.IO.Stream value)
        {
            footerStream = value;
        }

        private System.IO.Stream footerStream;

        internal System.IO.Stream[] GetFooterStreams()
        {
            return footerStreams;
        }

        internal void SetFooterStreams(System.IO.Stream[] value)
        {
            footerStreams = value;
        }

        private System.IO.Stream[] footerStreams;

        /// <summary>
        /// Reads straight from Authentication, which is get-only and created at construction, so no
        /// null check is done here.
        /// </summary>
        string IConversionRequest.GetLoginUsername()
        {
            return Authentication.Username;
        }

        string IConversionRequest.GetLoginPassword()
        {
            return Authentication.Password;
        }

        /// <summary>
        /// Goes through the RenderingEngine property, so an unset instance value resolves to the
        /// global engine before the numeric cast.
        /// </summary>
        PdfRenderingEngine IConversionRequest.GetRenderingEngine()
        {
            return (PdfRenderingEngine)this.RenderingEngine;
        }

        HttpCacheCode IConversionRequest.GetHttpCache()
        {
            return (HttpCacheCode)HttpCache;
        }

        /// <summary>
        /// Copies the reference to a local before the null check, then asks the options object to
        /// build the engine's ProxyConfig. It returns null only when no options object is present.
        /// </summary>
        ProxyConfig IConversionRequest.GetProxyConfig()
        {
            HtmlToPdfProxyOptions proxyOptions = ProxyOptions;
            if (proxyOptions != null)
            {
                return proxyOptions.ToNativeProxy();
            }
            return null;
        }

        /// <summary>
        /// LoginOptions can be set to null through its public setter. In that case this returns
        /// null instead of calling ToNativeLogin.
        /// </summary>
        LoginConfig IConversionRequest.GetLoginConfig()
        {
            LoginOptions loginOptions = this.LoginOptions;
            if (loginOptions != null)
            {
                return loginOptions.ToNativeLogin();
            }
            return null;
        }

        ContentTrimmingCode IPdfSettingsProvider.GetContentTrimmingMode()
        {
            return (ContentTrimmingCode)this.ManagedContentTrimmingMode;
        }

        string IPdfConversionSettings.GetPageRanges()
        {
            return PageRanges;
        }

        /// <summary>
        /// Returns the bookmark options' own selector array without copying it.
        /// </summary>
        string[] IPdfConversionSettings.GetBookmarkSelectors()
        {
            return this.PdfBookmarkOptions.CssSelectors;
        }

        bool IPdfConversionSettings.GetHierarchicalBookmarks()
        {
            return this.PdfBookmarkOptions.HierarchicalBookmarks;
        }

        /// <summary>
        /// Always 0. The delay setting the engine reads here does not depend on ConversionDelay.
        /// </summary>
        int IPdfConversionSettings.GetDelayBeforeConversion()
        {
            return 0;
        }

        string[] IPdfConversionSettings.GetSelectorList()
        {
            return GetCssSelectorSet().GetNames();
        }

        bool IPdfConversionSettings.GetPdfPassThrough()
        {
            return GetPdfPassThrough();
        }

        int IPdfConversionSettings.GetImagesMaxResolution()
        {
            return ImagesMaxResolution;
        }

        /// <summary>
        /// Collects the footer template, the HTML fragments, the single footer stream and the
        /// footer stream array, in that order, into one list through StreamListBuilder.BuildList.
        /// </summary>
        System.Collections.Generic.List<object> IPdfConversionSettings.GetFooterArguments()
        {
            return StreamListBuilder.BuildList(GetFooterTemplate(), GetHtmlFragments(), GetFooterStream(), GetFooterStreams());
        }

        /// <summary>
        /// Uses the same four-argument builder with the extra args, the CSS file paths, the header
        /// stream and the header stream array, in that order.
        /// </summary>
        System.Collections.Generic.List<object> IPdfConversionSettings.GetHeaderArguments()
        {
            return StreamListBuilder.BuildList(GetChromiumExtraArgs(), GetCssFilePaths(), GetHeaderStream(), GetHeaderStreams());
        }

        /// <summary>
        /// The remaining members return fixed values (false or null), so render-on-timeout
        /// override, local base directory, watermark text, footer text, footer font and side
        /// switching are never set from this type's properties.
        /// </summary>
        bool IPdfConversionSettings.GetRenderOnTimeoutOverride()
        {
            return false;
        }

        string IPdfConversionSettings.GetLocalFileBaseDirectory()
        {
            return null;
        }

        string IPdfConversionSettings.GetWatermarkText()
        {
            return null;
        }

        string IPdfConversionSettings.GetFooterText()
        {
            return null;
        }

        FontHandle IPdfConversionSettings.GetFooterFont()
        {
            return null;
        }

        bool IPdfConversionSettings.GetSwitchSidesOnAlternatePages()
        {
            return false;
        }
    }
}
