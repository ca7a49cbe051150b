/*
 * Describes one piece of web content, either a page address or markup with a base address, to be
 * placed at a position and width in a PDF. It also holds the options that control how that content
 * is loaded and rendered. Callers build it through one of the constructors and adjust its
 * properties. The document then asks it for render items through GetElements and for drawing
 * through DrawSection, and both calls go through one lazily created SectionRenderer that is handed
 * this object. Most properties wrap a private field; a few forward to another property or fall
 * back to a global default. The explicit interface members at the end expose these settings, and
 * the console log is the one value written back through them.
 */
namespace SelectPdf.Universal {
    /// <summary>
    /// Represents a html section added in PDF document.
    /// </summary>
    public class PdfHtmlSection : PdfSectionElement, IPdfPositionedElement, IPdfSettingsProvider, IConversionRequest, PdfElementBase, IConverterOptions, RequestOptions {
        /// <summary>
        /// Html section constructor
        /// </summary>
        /// <param name="url">
        /// url of the web page to be converted and added in PDF
        /// </param>
        public PdfHtmlSection(string url) {
            // Only the address is stored. HtmlString and BaseUrl stay null, and position and width
            // keep whatever the inherited section element starts them with.
            this.url = url;
        }

        /// <summary>
        /// Html section constructor
        /// </summary>
        /// <param name="url">
        /// url of the web page to be converted and added in PDF
        /// </param>
        public PdfHtmlSection(float x, float y, string url) {
            // X and Y are the inherited position properties; Width is left at its inherited value
            // because this overload takes none.
            this.X = x;
            this.Y = y;
            this.url = url;
        }

        /// <summary>
        /// Html section constructor
        /// </summary>
        /// <param name="url">
        /// url of the web page to be converted and added in PDF
        /// </param>
        public PdfHtmlSection(float x, float y, float width, string url) {
            // Address-based source with an explicit width; the markup fields stay null.
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.url = url;
        }

        /// <summary>
        /// Html section constructor
        /// </summary>
        /// <param name="htmlString">
        /// html string to be converted and added in PDF
        /// </param>
        /// <param name="baseUrl">
        /// base url of the html string
        /// </param>
        public PdfHtmlSection(float x, float y, float width, string htmlString, string baseUrl) {
            // Markup-based source: the url field stays null, so the interface member that returns
            // the address yields null for this section. The base address is stored exactly as
            // given, including null.
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.htmlString = htmlString;
            this.baseUrl = baseUrl;
        }

        /// <summary>
        /// Html section constructor
        /// </summary>
        /// <param name="htmlString">
        /// html string to be converted and added in PDF
        /// </param>
        /// <param name="baseUrl">
        /// base url of the html string
        /// </param>
        public PdfHtmlSection(string htmlString, string baseUrl) {
            // Markup source without a position, so X, Y and Width keep their inherited values.
            this.htmlString = htmlString;
            this.baseUrl = baseUrl;
        }

        /// <summary>
        /// Html section constructor
        /// </summary>
        /// <param name="htmlString">
        /// html string to be converted and added in PDF
        /// </param>
        /// <param name="baseUrl">
        /// base url of the html string
        /// </param>
        public PdfHtmlSection(float x, float y, string htmlString, string baseUrl) {
            // Markup source with a position but no width; Width keeps its inherited value.
            this.X = x;
            this.Y = y;
            this.htmlString = htmlString;
            this.baseUrl = baseUrl;
        }

        #region private fields
        /// <summary>
        /// Set by the address constructors and null after the markup constructors. The properties
        /// never clear the other source, so both url and htmlString can end up set.
        /// </summary>
        private string url; //Url
        private string htmlString; //HtmlString
        private string baseUrl; //BaseUrl
        /// <summary>
        /// Null until GetOrCreateRenderer first runs; after that the same instance is kept for the
        /// life of this section.
        /// </summary>
        private SectionRenderer renderer;
        private int maxConversionTime = 60; //MaxConversionTime
        /// <summary>
        /// Starts as an empty string rather than null, so the getter returns null only if a caller
        /// assigns null.
        /// </summary>
        private string pageRanges = string.Empty; //PageRanges
        /// <summary>
        /// Empty by default. An empty value is stored as is; any other text is passed on without a
        /// check.
        /// </summary>
        private string windowStatus = string.Empty; //WindowStatus
        private bool enableOfflineMode; //EnableOfflineMode
        private bool webGlEnabled; //WebGlEnabled
        private HttpCacheMode httpCache = HttpCacheMode.All; //HttpCache
        private bool forceOutOfProcess; //ForceOutOfProcess
        /// <summary>
        /// Default viewport width of 1024. The setter stores any value, including zero or a
        /// negative number.
        /// </summary>
        private int webPageWidth = 1024; //WebPageWidth
        private int webPageHeight; //WebPageHeight
        private bool webPageFixedSize; //WebPageFixedSize
        private bool allowContentHeightResize = true; //AllowContentHeightResize
        private bool fitWideContent; //FitWideContent
        private bool managedContentTrimming = true; //ManagedContentTrimming
        /// <summary>
        /// Qualified with the namespace so the initializer names the enum type, not the property of
        /// the same name declared in this class.
        /// </summary>
        private ManagedContentTrimmingMode managedContentTrimmingMode = SelectPdf.Universal.ManagedContentTrimmingMode.Ink; //ManagedContentTrimmingMode
        private bool externalLinksEnabled = true; //ExternalLinksEnabled
        private bool internalLinksEnabled = true; //InternalLinksEnabled
        private bool drawBackground = true; //DrawBackground
        private bool javaScriptEnabled = true; //JavaScriptEnabled
        private HtmlToPdfCssMediaType cssMediaType; //CssMediaType
        private int conversionDelay; //ConversionDelay
        private int navigationTimeout = 60; //NavigationTimeout
        private bool lazyImagesLoadingEnabled = true; //LazyImagesLoadingEnabled
        private int lazyImagesLoadingDelay = 40; //LazyImagesLoadingDelay
        private bool waitForWebFonts = true; //WaitForWebFonts
        /// <summary>
        /// Readonly and created with the section, so HttpCookies never returns null and callers
        /// fill this instance instead of replacing it. A NameValueCollection can keep several
        /// values under one key, and its Get joins them with commas. Example: adding "a" then "b"
        /// under one name reads back as "a,b".
        /// </summary>
        private readonly System.Collections.Specialized.NameValueCollection httpCookies = new System.Collections.Specialized.NameValueCollection(); //HttpCookies
        /// <summary>
        /// Same pattern as the cookies: one collection per section that can only be filled, never
        /// swapped.
        /// </summary>
        private readonly System.Collections.Specialized.NameValueCollection httpHeaders = new System.Collections.Specialized.NameValueCollection(); //HttpHeaders
        private readonly System.Collections.Specialized.NameValueCollection httpPostParameters = new System.Collections.Specialized.NameValueCollection(); //HttpPostParameters
        /// <summary>
        /// Created once and never replaced, which is why ProxyOptions has no setter and the proxy
        /// interface member always finds an object here.
        /// </summary>
        private readonly HtmlToPdfProxyOptions proxyOptions = new HtmlToPdfProxyOptions(); //ProxyOptions
        /// <summary>
        /// Readonly like the proxy options, so the username and password members always read from
        /// this same object.
        /// </summary>
        private readonly HtmlToPdfAuthenticationOptions authentication = new HtmlToPdfAuthenticationOptions(); //Authentication
        private bool renderPageOnTimeout; //RenderPageOnTimeout
        private bool denyLocalFileAccess; //DenyLocalFileAccess
        /// <summary>
        /// An empty array rather than null until a caller assigns something else, so enumerating
        /// the default yields no selectors.
        /// </summary>
        private string[] clickElementsSelectors = new string[0]; //ClickElementsSelectors
        private int clickElementsDelayBefore = 20; //ClickElementsDelayBefore
        private int clickElementsDelayAfter = 200; //ClickElementsDelayAfter
        private string postLoadingScript; //PostLoadingScript
        private int postLoadingScriptDelayAfter = 20; //PostLoadingScriptDelayAfter
        private string customCss; //CustomCSS
        /// <summary>
        /// Not readonly, unlike the proxy and authentication options. The public setter can replace
        /// it or set it to null, and the login interface member checks for that null.
        /// </summary>
        private LoginOptions loginOptions = new LoginOptions(); //LoginOptions
        private string chromiumEnginePath; //ChromiumEnginePath
        /// <summary>
        /// Nullable so that a section with no engine set can be told apart from any engine value.
        /// The property falls back to the global setting while this is null.
        /// </summary>
        private System.Nullable<RenderingEngine> renderingEngine; //RenderingEngine
        private string chromiumEngineTemporaryFilesPath; //ChromiumEngineTemporaryFilesPath
        private string lfn; //LFN
        /// <summary>
        /// Empty until a log is reported through the interface member that calls SetConsoleLog.
        /// </summary>
        private string consoleLog = string.Empty; //ConsoleLog
        #endregion

        #region private methods
        /// <summary>
        /// Converts the public CSS media type to the interface's code enum by a plain cast. The
        /// mapping goes by underlying number with no range check, so a member means the same on
        /// both sides only if their numbers line up.
        /// </summary>
        CssMediaTypeCode IPdfSettingsProvider.GetCssMediaType() {
            return (CssMediaTypeCode)this.CssMediaType;
        }

        /// <summary>
        /// Always reports AutoMode.Automatic; no property of this class changes it.
        /// </summary>
        AutoMode IConversionRequest.GetAuthenticationMode() {
            return AutoMode.Automatic;
        }

        /// <summary>
        /// Always null for a section, as are the next two members; no field here backs them.
        /// </summary>
        string IConversionRequest.GetDownloadCookieDomain() {
            return null;
        }

        string IConversionRequest.GetDownloadCookieName() {
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty array, so a consumer of this member gets no array at
        /// all.
        /// </summary>
        string[] IConversionRequest.GetDownloadCookieNames() {
            return null;
        }

        /// <summary>
        /// Creates the renderer on the first call and returns the same instance afterwards, passing
        /// this section to its constructor. Both GetElements and DrawSection come through here, so
        /// they share one renderer per section, whichever of them is called first.
        /// </summary>
        internal SectionRenderer GetOrCreateRenderer() {
            if(this.renderer == null) {
                this.renderer = new SectionRenderer(this);
            }
            return this.renderer;
        }

        /// <summary>
        /// Supplies the section's render items by calling the parameterless GetRenderItems on the shared
        /// renderer and returns that list unchanged.
        /// </summary>
        internal override System.Collections.Generic.IList<IRenderItem> GetElements() {
            return this.GetOrCreateRenderer().GetRenderItems();
        }
        #endregion
        #region public properties
        /// <summary>
        /// Url of the web page to be converted and added in PDF
        /// </summary>
        public string Url {
            // Setting a Url does not clear HtmlString or BaseUrl, so assigning one source does not
            // remove the other.
            get { return this.url; }
            set { this.url = value; }
        }

        /// <summary>
        /// HtmlString to be converted and added in PDF
        /// </summary>
        public string HtmlString {
            // Same rule as Url: assigning markup leaves any stored address in place.
            get { return this.htmlString; }
            set { this.htmlString = value; }
        }

        /// <summary>
        /// BaseUrl of the htmlstring to be converted and added in PDF
        /// </summary>
        public string BaseUrl {
            get { return this.baseUrl; }
            set { this.baseUrl = value; }
        }

        /// <summary>
        /// Max conversion timeout in seconds (default is 60s)
        /// </summary>
        public int MaxConversionTime {
            get { return this.maxConversionTime; }
            set { this.maxConversionTime = value; }
        }

        /// <summary>
        /// Specify additional ranges of pages to be printed, for a web page with multiple pages
        ///   example: "1,3,5-10"
        /// </summary>
        public string PageRanges {
            // No format check is made here. A value such as "1,3,5-10" is stored as text and
            // handed on unchanged by the interface member that returns PageRanges.
            get { return this.pageRanges; }
            set { this.pageRanges = value; }
        }

        /// <summary>
        /// The text the window.status property must contain to 
        ///   indicate to the converter that the web page has been rendered
        /// for example: "loaded"
        /// </summary>
        public string WindowStatus {
            get { return this.windowStatus; }
            set { this.windowStatus = value; }
        }

        /// <summary>
        /// Enable web content conversion from the locally cached content if exists 
        /// </summary>
        public bool EnableOfflineMode {
            get { return this.enableOfflineMode; }
            set { this.enableOfflineMode = value; }
        }

        /// <summary>
        /// Enable rendering of the WebGL documents within the web page to PDF document
        /// </summary>
        public bool WebGlEnabled {
            get { return this.webGlEnabled; }
            set { this.webGlEnabled = value; }
        }

        /// <summary>
        /// Specifies how http cache is being used 
        /// </summary>
        public HttpCacheMode HttpCache {
            get { return this.httpCache; }
            set { this.httpCache = value; }
        }

        /// <summary>
        /// Force the out of process execution
        /// </summary>
        public bool ForceOutOfProcess {
            get { return this.forceOutOfProcess; }
            set { this.forceOutOfProcess = value; }
        }

        /// <summary>
        /// The width of the viewport used for rendering the web page, in CSS pixels
        ///this parameter will only work with HttpCache set to HttpCacheMode.None
        ///for HttpCacheMode.LocalOnly (default) and HttpCacheMode.All use @page css directive, that is automatically inserted in html (example "@page { size: 1024px 0px; margin: 0px; }")
        ///HtmlToPdfCssMediaType = HtmlToPdfCssMediaType.Print is the default for PDF conversions    
        /// css media type must be set to HtmlToPdfCssMediaType.Print, to be able to use @page
        /// </summary>
        public int WebPageWidth {
            // Stored as given; nothing here limits the range or ties it to HttpCache or
            // CssMediaType.
            get { return this.webPageWidth; }
            set { this.webPageWidth = value; }
        }

        /// <summary>
        /// Specifies the web page fixed height in CSS pixels. Specifing a height value will allocate for the web page a part of the PDF page. If no value is specified (0 is default), the component will allocate the entire PDF page
        /// </summary>
        public int WebPageHeight {
            // Zero by default, and the setter accepts any value without a check.
            get { return this.webPageHeight; }
            set { this.webPageHeight = value; }
        }

        /// <summary>
        /// When web page content is smaller than WebPageWidth, it is scaled to fit the manually set width (WebPageWidth)
        /// </summary>
        public bool WebPageFixedSize {
            get { return this.webPageFixedSize; }
            set { this.webPageFixedSize = value; }
        }

        /// <summary>
        /// Allow the content height to be adjusted up only if the content width fits in the PdfSection width. Use this option to render responsive websites as single page content
        /// </summary>
        public bool AllowContentHeightResize {
            get { return this.allowContentHeightResize; }
            set { this.allowContentHeightResize = value; }
        }

        /// <summary>
        /// When web page contains fixed size elements (canvas/iframe/video...) that don't fit the rendering bitmap, scale down page content to make all fit on one PDF page. 
        /// Warning: HtmlToPdfConverter.CssMediaType should be set to Screen (html, draw-time conversion)
        /// </summary>
        public bool FitWideContent {
            get { return this.fitWideContent; }
            set { this.fitWideContent = value; }
        }

        /// <summary>
        /// Enable automatic trimming of the bitmap, after page content has been rendered (dynamically, after page content has been rendered)
        /// </summary>
        public bool ManagedContentTrimming {
            get { return this.managedContentTrimming; }
            set { this.managedContentTrimming = value; }
        }

        /// <summary>
        /// Set the mode that is used for bitmap trimming (Ink or ColorMatch)
        /// </summary>
        public ManagedContentTrimmingMode ManagedContentTrimmingMode {
            get { return this.managedContentTrimmingMode; }
            set { this.managedContentTrimmingMode = value; }
        }

        /// <summary>
        /// Enable/ disable external links in web page (links to other documents)
        /// </summary>
        public bool ExternalLinksEnabled {
            get { return this.externalLinksEnabled; }
            set { this.externalLinksEnabled = value; }
        }

        /// <summary>
        /// Enable/ disable internal links in web page (links to other pages from the same document)
        /// </summary>
        public bool InternalLinksEnabled {
            get { return this.internalLinksEnabled; }
            set { this.internalLinksEnabled = value; }
        }

        /// <summary>
        /// Show/ hide web page background
        /// </summary>
        public bool DrawBackground {
            get { return this.drawBackground; }
            set { this.drawBackground = value; }
        }

        /// <summary>
        /// Enable/ disable JavaScript support in web pages conversion (HTML, InMemoryEmbedded)
        /// </summary>
        public bool JavaScriptEnabled {
            get { return this.javaScriptEnabled; }
            set { this.javaScriptEnabled = value; }
        }

        /// <summary>
        /// Set the css media type for web page rendering (print by default). The css media type is used to apply different css for printing (similar to @media print {} css directive)
        /// !!!rendering speed is influenced by this property. For fastest rendering speed use css media type print
        /// HtmlToPdfCssMediaType.Screen works only with HttpCacheMode.None (vector_pdf conversion). Sets automatically HtmlToPdfOutputFormat.VectorPdf
        /// </summary>
        public HtmlToPdfCssMediaType CssMediaType {
            // Read by the settings member that casts it to CssMediaTypeCode, so the stored value
            // reaches the consumer as its underlying number.
            get { return this.cssMediaType; }
            set { this.cssMediaType = value; }
        }

        /// <summary>
        /// The delay (seconds) to wait for web page to be fully rendered (instead of using LFN method)
        /// </summary>
        public int ConversionDelay {
            get { return this.conversionDelay; }
            set { this.conversionDelay = value; }
        }

        /// <summary>
        /// The time, in seconds, to wait for the web page to be rendered before timing out.
        /// </summary>
        public int NavigationTimeout {
            get { return this.navigationTimeout; }
            set { this.navigationTimeout = value; }
        }

        /// <summary>
        /// The minimum time, in seconds, that it takes the web page to be rendered and ready for conversion
        /// </summary>
        [System.ObsoleteAttribute("Use ConversionDelay.")]
        public int MinPageLoadTime {
            // Obsolete alias that reads and writes ConversionDelay, so both names share one value.
            // Example: setting MinPageLoadTime to 5 makes ConversionDelay return 5.
            get { return this.ConversionDelay; }
            set { this.ConversionDelay = value; }
        }

        /// <summary>
        /// The maximum time, in seconds, that it takes the web page to be rendered and ready for conversion
        /// </summary>
        [System.ObsoleteAttribute("Use NavigationTimeout.")]
        public int MaxPageLoadTime {
            // Obsolete alias over NavigationTimeout, so both names share one value. Example:
            // setting MaxPageLoadTime to 30 makes NavigationTimeout return 30.
            get { return this.NavigationTimeout; }
            set { this.NavigationTimeout = value; }
        }

        /// <summary>
        /// Enable/ disable support for images lazy loading
        /// </summary>
        public bool LazyImagesLoadingEnabled {
            get { return this.lazyImagesLoadingEnabled; }
            set { this.lazyImagesLoadingEnabled = value; }
        }

        /// <summary>
        /// The time in milliseconds the converter engine will wait for lazy images to be loaded
        /// </summary>
        public int LazyImagesLoadingDelay {
            get { return this.lazyImagesLoadingDelay; }
            set { this.lazyImagesLoadingDelay = value; }
        }

        /// <summary>
        /// Enable/ disable automatic web fonts loading before web page conversion
        /// </summary>
        public bool WaitForWebFonts {
            get { return this.waitForWebFonts; }
            set { this.waitForWebFonts = value; }
        }

        /// <summary>
        /// The cookies that will be sent with the Html page request to the web server
        /// </summary>
        public System.Collections.Specialized.NameValueCollection HttpCookies {
            // Getter only: the collection cannot be swapped, but its contents can be changed.
            get { return this.httpCookies; }
        }

        /// <summary>
        /// The custom http headers that will be sent with the Html page request to the web server
        /// </summary>
        public System.Collections.Specialized.NameValueCollection HttpHeaders {
            get { return this.httpHeaders; }
        }

        /// <summary>
        /// The parameters that will be sent via post method
        /// </summary>
        public System.Collections.Specialized.NameValueCollection HttpPostParameters {
            // Same getter-only rule: callers add post parameters to this shared collection.
            get { return this.httpPostParameters; }
        }

        /// <summary>
        /// Proxy server options used for the converter http requests
        /// </summary>
        public HtmlToPdfProxyOptions ProxyOptions {
            // Always the instance created with the section, never null.
            get { return this.proxyOptions; }
        }

        /// <summary>
        /// Authentication options for the web page
        /// </summary>
        public HtmlToPdfAuthenticationOptions Authentication {
            get { return this.authentication; }
        }

        /// <summary>
        /// Render the current web page content at timeout (ConversionTimeout is reached)
        /// </summary>
        public bool RenderPageOnTimeout {
            get { return this.renderPageOnTimeout; }
            set { this.renderPageOnTimeout = value; }
        }

        /// <summary>
        /// Disallow converting web documents with local links to local files
        /// </summary>
        public bool DenyLocalFileAccess {
            get { return this.denyLocalFileAccess; }
            set { this.denyLocalFileAccess = value; }
        }

        /// <summary>
        /// Array of strings with css selectors for document elements (html tags) that need to click. Example: "button" will click all html button elements.
        /// Each css selector will sequentially execute a mouse click on all matched document elements
        /// Css selector syntax:
        /// element - all elements with the specified element name (ex. document div elements = "div")
        /// #elementid - element with the specified id (ex. document element with id = "button1" -> "#button1")
        /// .classname - all elements with the specified class name (ex. document elements with "button" class -> ".button")
        /// [atributename*='value'] - all elements that contain value string in specified attribute (ex. all elements that contain (*=) "button2" in attribute "data-tag" -> "[data-tag*='button2']"). For attribute that has empty value (ex. autoplay) use "=''" statement (ex: all elements that have autoplay attribute -> [autoplay='']). 
        /// [attributename] - all elements that have the attribute name specified (ex. all elements that have data-time attribute -> [data-time]).
        /// It's also possible to use method chaining for specifying selectors (ex. all button elements that have autoplay attribute -> "button[autoplay='']")
        /// </summary>
        public string[] ClickElementsSelectors {
            // Stores the caller's array reference without copying, so later changes to that array
            // show up here. The setter also accepts null.
            get { return this.clickElementsSelectors; }
            set { this.clickElementsSelectors = value; }
        }

        /// <summary>
        /// Set the delay (in seconds) before click event is executed (per single element)
        /// </summary>
        public int ClickElementsDelayBefore {
            get { return this.clickElementsDelayBefore; }
            set { this.clickElementsDelayBefore = value; }
        }

        /// <summary>
        /// Set the delay (in seconds) after click event is executed (per single element)
        /// </summary>
        public int ClickElementsDelayAfter {
            get { return this.clickElementsDelayAfter; }
            set { this.clickElementsDelayAfter = value; }
        }

        /// <summary>
        /// Execute custom Javascript, after html body tag is loaded
        /// </summary>
        public string PostLoadingScript {
            get { return this.postLoadingScript; }
            set { this.postLoadingScript = value; }
        }

        /// <summary>
        /// Set the delay (in seconds) after PostLoadingScript is executed
        /// </summary>
        public int PostLoadingScriptDelayAfter {
            get { return this.postLoadingScriptDelayAfter; }
            set { this.postLoadingScriptDelayAfter = value; }
        }

        /// <summary>
        /// Specifies custom css. This css is applied to the rendered web page (by inserting "mod" tag)
        /// </summary>
        public string CustomCSS {
            get { return this.customCss; }
            set { this.customCss = value; }
        }

        /// <summary>
        /// Options for login to the web page before starting the conversion process
        /// </summary>
        public LoginOptions LoginOptions {
            // Can be set to null; the login interface member then returns null instead of calling
            // ToNativeLogin.
            get { return this.loginOptions; }
            set { this.loginOptions = value; }
        }

        /// <summary>
        /// Specifies custom path to the folder with Chromium engine binaries for rendering the web page
        /// </summary>
        public string ChromiumEnginePath {
            get { return this.chromiumEnginePath; }
            set { this.chromiumEnginePath = value; }
        }

        /// <summary>
        /// Specifies the rendering engine for the web page conversion process
        /// </summary>
        public RenderingEngine RenderingEngine {
            // Falls back to GlobalProperties.RenderingEngine on every read while no value has been
            // set here, so a later change to the global setting still affects this section. Once a
            // value is set, the section keeps it. The setter takes a non-nullable value, so this
            // property cannot bring back the fallback.
            get { return this.renderingEngine ?? SelectPdf.Universal.GlobalProperties.RenderingEngine; }
            set { this.renderingEngine = value; }
        }

        /// <summary>
        /// Specifies custom path to the temporary files folder that is used during prerendering process
        /// </summary>
        public string ChromiumEngineTemporaryFilesPath {
            get { return this.chromiumEngineTemporaryFilesPath; }
            set { this.chromiumEngineTemporaryFilesPath = value; }
        }

        /// <summary>
        /// The window.selectPDFloadingFinished property represents the LFN (Loading Finished Notification) flag. 
        /// If HtmlToPdfConverter.ConversionDelay and HtmlToPdfConverter.ConversionTimeout are not specified (set to 0) the converter engine will automatically wait for page to load, before the conversion process.
        /// </summary>
        public string LFN {
            get { return this.lfn; }
            set { this.lfn = value; }
        }

        /// <summary>
        /// Web page Javascript console log
        /// </summary>
        public string ConsoleLog {
            // Read-only to callers; it changes only through SetConsoleLog.
            get { return this.consoleLog; }
        }

        /// <summary>
        /// Private. Its only caller is the IPdfPositionedElement member that receives a log string,
        /// and each call replaces the stored log rather than appending to it.
        /// </summary>
        private void SetConsoleLog(string log) {
            this.consoleLog = log;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Passes the canvas, the position and the two int values and flag unchanged to the
        /// renderer's Draw overload. It uses the same renderer instance that GetElements gets,
        /// creating it first if needed.
        /// </summary>
        internal override void DrawSection(IPdfCanvas canvas, float x, float y, int first, int second, bool flag) {
            this.GetOrCreateRenderer().Draw(canvas, x, y, first, second, flag);
        }
        #endregion

        /// <summary>
        /// These explicit IPdfPositionedElement members are reachable only through that interface.
        /// They return the inherited X, Y, Width and Height as they are at the time of the call.
        /// </summary>
        float IPdfPositionedElement.GetX() {
            return this.X;
        }

        float IPdfPositionedElement.GetY() {
            return this.Y;
        }

        float IPdfPositionedElement.GetWidth() {
            return this.Width;
        }

        float IPdfPositionedElement.GetHeight() {
            return this.Height;
        }

        /// <summary>
        /// Returns the raw field, so when the section was built from markup this is null.
        /// </summary>
        string IPdfPositionedElement.GetUrl() {
            return this.url;
        }

        /// <summary>
        /// Raw field as well, so for an address-based section this and the base address come back
        /// null.
        /// </summary>
        string IPdfPositionedElement.GetHtml() {
            return this.htmlString;
        }

        string IPdfPositionedElement.GetBaseUrl() {
            return this.baseUrl;
        }

        /// <summary>
        /// Reads through the public property. For this and the two link flags that gives the same
        /// value as the field.
        /// </summary>
        string IPdfPositionedElement.GetPageRanges() {
            return this.PageRanges;
        }

        bool IPdfPositionedElement.GetExternalLinksEnabled() {
            return this.ExternalLinksEnabled;
        }

        bool IPdfPositionedElement.GetInternalLinksEnabled() {
            return this.InternalLinksEnabled;
        }

        /// <summary>
        /// Records the log string reported through this interface, which then becomes visible
        /// through ConsoleLog.
        /// </summary>
        void IPdfPositionedElement.SetConsoleLog(string log) {
            this.SetConsoleLog(log);
        }

        /// <summary>
        /// Username for Basic/ Digest authentication
        /// </summary>
        string IConversionRequest.GetLoginUsername() {
            // Reads straight from the Authentication object, which is readonly and created with
            // the section, so it is never null here.
            return this.Authentication.Username;
        }

        /// <summary>
        /// Password for Basic/ Digest authentication
        /// </summary>
        string IConversionRequest.GetLoginPassword() {
            return this.Authentication.Password;
        }

        /// <summary>
        /// Reads the property rather than the field so the global fallback applies, then casts by
        /// underlying value.
        /// </summary>
        PdfRenderingEngine IConversionRequest.GetRenderingEngine() {
            return (PdfRenderingEngine)this.RenderingEngine;
        }

        /// <summary>
        /// Casts by underlying value, so an HttpCacheMode member maps to the HttpCacheCode with the
        /// same number.
        /// </summary>
        HttpCacheCode IConversionRequest.GetHttpCache() {
            return (HttpCacheCode)this.HttpCache;
        }

        /// <summary>
        /// Converts the proxy options with ToNativeProxy, and returns null when the options object
        /// is null.
        /// </summary>
        ProxyConfig IConversionRequest.GetProxyConfig() {
            var proxy = this.ProxyOptions;
            if(proxy == null) {
                return null;
            }

            return proxy.ToNativeProxy();
        }

        /// <summary>
        /// LoginOptions has a public setter, so it can be null. In that case this returns null and
        /// ToNativeLogin is not called.
        /// </summary>
        LoginConfig IConversionRequest.GetLoginConfig() {
            var login = this.LoginOptions;
            if(login == null) {
                return null;
            }

            return login.ToNativeLogin();
        }

        /// <summary>
        /// Casts the trimming mode by underlying value. The ManagedContentTrimming on/off flag is
        /// not consulted here.
        /// </summary>
        ContentTrimmingCode IPdfSettingsProvider.GetContentTrimmingMode() {
            return (ContentTrimmingCode)this.ManagedContentTrimmingMode;
        }

        // The page loader's view of this section: its address or HTML and base address, and the
        // export options of the section element.
        PdfExportOptions RequestOptions.GetContext() { return ((PdfElementBase)this).GetExportOptions(); }
        string RequestOptions.GetAddress() { return this.Url; }
        string RequestOptions.GetHtml() { return this.HtmlString; }
        string RequestOptions.GetBaseAddress() { return this.BaseUrl; }
    }
}
