/*
 * Turns a web address or supplied HTML into output bytes by building one JSON request from the
 * settings held here. The request goes, together with a fresh per-call folder, to the service that
 * ServiceHost returns, and the output file and a JSON statistics file are then read back from that
 * folder. Synchronous calls run the send on a dedicated thread between paired CacheState calls,
 * while asynchronous calls await a CacheState gate and the service directly. Before sending,
 * PrepareSource enforces the file-URI rules and either rewrites links (portable target) or locates
 * the installed executable. Defining TRACE keeps every System.Diagnostics.Trace call in this file
 * compiled in.
 */
#define TRACE

internal sealed partial class ApiClient
{
    /// <summary>
    /// Parent folder for each call's session folder. When null or empty, CreateSessionFolder uses
    /// the system temp path instead, and the chosen folder must already exist.
    /// </summary>
    private string workingDirectory;

    /// <summary>
    /// When empty, ResolveInstallPath fills this from a directory search or a fallback. It is
    /// ignored for portable targets: CreateLoadRequest then sends null, and IsInstalled returns
    /// false.
    /// </summary>
    private string installPath;

    private int sourceWidth;

    /// <summary>
    /// When true, file URIs are rejected for both the page and the base URL, links in supplied HTML
    /// are not rewritten, and the local-files flag in the request is forced to false.
    /// </summary>
    private bool restrictFileAccess;

    /// <summary>
    /// Sent in the request and also added into the timeout that ComputeTimeoutMs derives.
    /// </summary>
    private int renderDelay;

    private bool sanitizeMetadata;

    private bool strictCompliance;

    private bool taggedPdf;

    /// <summary>
    /// Compared only against EngineCssMediaType.Print, which picks one of two media strings for the request.
    /// </summary>
    private EngineCssMediaType mediaType;

    /// <summary>
    /// The setter replaces any non-positive dimension with 1 x 1. GetWidth() is used as the side scaled
    /// against the viewport width and GetHeight() as the side divided by that ratio.
    /// </summary>
    private AssetIndex pageSize;

    /// <summary>
    /// A positive value together with SplitPages switches IsRemoteMode on. It then drives the chunk
    /// count and caps the height reported in the statistics.
    /// </summary>
    private int viewportHeight;

    private byte[] configurationData;

    private System.Text.Encoding textEncoding;

    /// <summary>
    /// Sent only when it holds at least one entry; the ShareCookies flag is sent only in that case
    /// too.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> cookies;

    private System.Collections.Generic.Dictionary<string, string> httpHeaders;

    /// <summary>
    /// Sent only for URL conversions. In HTML mode the entries are dropped and a trace line records
    /// how many there were.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, string> localStorage;

    private bool privateFonts;

    private bool shareCookies;

    private bool disableCache;

    private bool debugLogging;

    private bool transparentBackground;

    /// <summary>
    /// Zero or negative values are sent as 100.
    /// </summary>
    private int scalePercent;

    private bool ignoreScriptErrors;

    /// <summary>
    /// The four margins are sent as doubles. Top and bottom are also subtracted from the scaled
    /// page height in ComputeChunkCount and passed to ProcessPayload.
    /// </summary>
    private float marginTop;

    private float marginBottom;

    private float marginLeft;

    private float marginRight;

    private string headerText;

    /// <summary>
    /// Sent only when WaitSelectors is non-empty, together with WaitTimeout.
    /// </summary>
    private int waitInterval;

    private string headHtml;

    private string customCss;

    private string customScript;

    private bool headerFooterImages;

    private string browserPath;

    /// <summary>
    /// Appended to BrowserPath with a separator only when greater than zero, and ignored when no
    /// browser path is set.
    /// </summary>
    private int debugPort;

    private string proxyAddress;

    private string proxyUser;

    private string statusMessage;

    private string requestTag;

    /// <summary>
    /// Acts as the gate for every stamp option: none of the other stamp fields, nor the width and
    /// height, are sent unless this is non-empty.
    /// </summary>
    private string stampText;

    private string stampLabel;

    private string stampFont;

    private string stampColor;

    private string stampBackground;

    private string stampPosition;

    /// <summary>
    /// Replaced from the statistics file only when that file carries the matching array.
    /// ReadStatistics does not reset it, so an earlier array stays when the field is absent.
    /// </summary>
    private Newtonsoft.Json.Linq.JArray accessLog;

    private string pageLabels;

    /// <summary>
    /// In remote mode the request carries a value computed from this text and the chunk count;
    /// otherwise the text is sent unchanged when non-empty.
    /// </summary>
    private string pageBreaks;

    private bool linearize;

    private bool splitPages;

    private bool protectContent;

    /// <summary>
    /// Any positive value turns the protection flag on. Outside remote mode it is also sent divided
    /// by the page-to-viewport ratio.
    /// </summary>
    private double protectionOffset;

    private bool protectFilePaths;

    /// <summary>
    /// Set only by ReadStatistics, from the protection flags in the statistics card, and read by
    /// ProcessPayload to choose its first path.
    /// </summary>
    private bool contentProtected;

    /// <summary>
    /// Reported height from the statistics card, kept only while ContentProtected is true,
    /// otherwise 0. It feeds the ResponseData built from the grid object.
    /// </summary>
    private double protectedHeight;

    /// <summary>
    /// Built from the statistics grid object and cleared both at the start of ReadStatistics and
    /// once ProcessPayload has consulted it.
    /// </summary>
    private ResponseData layoutData;

    /// <summary>
    /// A positive value adds page-size CSS and a zoom script to the request, both derived from
    /// ComputeZoomFactor.
    /// </summary>
    private float contentWidth;

    private bool reuseSession;

    private bool autoUpdate;

    /// <summary>
    /// Passed to ServiceHost.IsRemote on its own to decide IsPortable, and together with backend
    /// to ServiceHost.GetRunner to obtain the service that runs the request.
    /// </summary>
    private ConnectionTarget target;

    private string locale;

    private bool failOnScriptErrors;

    /// <summary>
    /// Set when ResolveInstallPath falls back to the built path. The missing-executable error then
    /// lists the search roots instead of naming one folder.
    /// </summary>
    private bool installPathGuessed;

    /// <summary>
    /// Recorded by PrepareSource for portable targets when the page host is a loopback or
    /// any-address host. CreateException appends it as a hint to error messages.
    /// </summary>
    private string loopbackHost;

    /// <summary>
    /// The wrapped exception from the most recent failed send. It becomes the inner exception of
    /// whatever CreateException builds next.
    /// </summary>
    private System.Exception innerError;

    /// <summary>
    /// Set by each public entry point to one of two values. It is sent in the request, and
    /// ReadOutput post-processes output only when it holds the convert value.
    /// </summary>
    private string lastCallSite = StringLookup.sfz(-1029334716);

    /// <summary>
    /// Default 1024; the setter maps zero or negative input back to 1024. This keeps every division
    /// by ViewportWidth safe.
    /// </summary>
    private int viewportWidth = 1024;

    /// <summary>
    /// Full path of the folder created for the current call. DeleteSessionFolder and CleanupWorker
    /// read it when they run.
    /// </summary>
    private string sessionFolder = string.Empty;

    private string imagePath = string.Empty;

    private string elementSelector = string.Empty;

    private bool executeScripts = true;

    private bool allowLocalFiles = true;

    private bool javaScriptEnabled = true;

    /// <summary>
    /// Milliseconds sent in the request and added into ComputeTimeoutMs; the default of 60000 gives
    /// a 90000 ms timeout when RenderDelay is 0.
    /// </summary>
    private int scriptTimeout = 60000;

    private string[] waitSelectors = new string[0];

    private int waitTimeout = 20;

    private string[] excludedElements = new string[0];

    private string[] stickyElements = new string[0];

    private int waitTime = 20;

    private bool collectStatistics = true;

    private bool enableAnimations = true;

    private string conversionLog = string.Empty;

    private string[] printAreaSelectors = new string[0];

    private int stampWidth = 20;

    private int stampHeight = 20;

    /// <summary>
    /// Replaced with a fresh instance at the start of every ReadStatistics. It is returned as null
    /// to callers when CollectStatistics is false.
    /// </summary>
    private ConversionStatistics statistics = new ConversionStatistics();

    private bool compressImages = true;

    private int imageQuality = 40;

    private bool embedFonts = true;

    private ag source = ag.All;

    internal BackendKind backend = BackendKind.Default;

    /// <summary>
    /// Background threads that retry deleting a session folder after the first delete fails. Send
    /// joins and clears them before it returns.
    /// </summary>
    private System.Collections.Generic.List<System.Threading.Thread> cleanupThreads = new System.Collections.Generic.List<System.Threading.Thread>();

    public static string PrimaryFormat = StringLookup.sfz(-1029334706);

    public static string SecondaryFormat = StringLookup.sfz(-1029334891);

    /// <summary>
    /// The pattern fields are built once from lookup strings with case-insensitive matching.
    /// RewriteLinks applies them in a fixed order.
    /// </summary>
    private static readonly System.Text.RegularExpressions.Regex rewriteHttpsPattern = new System.Text.RegularExpressions.Regex(StringLookup.sfz(-1029334851), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    private static readonly System.Text.RegularExpressions.Regex rewriteHttpPattern = new System.Text.RegularExpressions.Regex(StringLookup.sfz(-1029334790), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    private static readonly System.Text.RegularExpressions.Regex rewriteSrcPattern = new System.Text.RegularExpressions.Regex(StringLookup.sfz(-1029334988), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    private static readonly System.Text.RegularExpressions.Regex rewriteHrefPattern = new System.Text.RegularExpressions.Regex(StringLookup.sfz(-1029334948), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    private static readonly System.Text.RegularExpressions.Regex rewriteCssPattern = new System.Text.RegularExpressions.Regex(StringLookup.sfz(-1029334925), System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    public string WorkingDirectory()
    {
        return this.workingDirectory;
    }

    public void WorkingDirectory(string value)
    {
        this.workingDirectory = value;
    }

    public string InstallPath()
    {
        return this.installPath;
    }

    public void InstallPath(string value)
    {
        this.installPath = value;
    }

    public int SourceWidth()
    {
        return this.sourceWidth;
    }

    public void SourceWidth(int value)
    {
        this.sourceWidth = value;
    }

    public bool RestrictFileAccess()
    {
        return this.restrictFileAccess;
    }

    public void RestrictFileAccess(bool value)
    {
        this.restrictFileAccess = value;
    }

    public int RenderDelay()
    {
        return this.renderDelay;
    }

    public void RenderDelay(int value)
    {
        this.renderDelay = value;
    }

    public bool SanitizeMetadata()
    {
        return this.sanitizeMetadata;
    }

    public void SanitizeMetadata(bool value)
    {
        this.sanitizeMetadata = value;
    }

    public bool StrictCompliance()
    {
        return this.strictCompliance;
    }

    public void StrictCompliance(bool value)
    {
        this.strictCompliance = value;
    }

    public bool TaggedPdf()
    {
        return this.taggedPdf;
    }

    public void TaggedPdf(bool value)
    {
        this.taggedPdf = value;
    }

    public EngineCssMediaType MediaType()
    {
        return this.mediaType;
    }

    public void MediaType(EngineCssMediaType value)
    {
        this.mediaType = value;
    }

    public string ImagePath()
    {
        return this.imagePath;
    }

    public void ImagePath(string value)
    {
        this.imagePath = value;
    }

    public string ElementSelector()
    {
        return this.elementSelector;
    }

    public void ElementSelector(string value)
    {
        this.elementSelector = value;
    }

    public bool ExecuteScripts()
    {
        return this.executeScripts;
    }

    public void ExecuteScripts(bool value)
    {
        this.executeScripts = value;
    }

    public bool PrivateFonts()
    {
        return this.privateFonts;
    }

    public void PrivateFonts(bool value)
    {
        this.privateFonts = value;
    }

    public System.Collections.Generic.Dictionary<string, string> Cookies()
    {
        return this.cookies;
    }

    public void Cookies(System.Collections.Generic.Dictionary<string, string> value)
    {
        this.cookies = value;
    }

    public System.Collections.Generic.Dictionary<string, string> HttpHeaders()
    {
        return this.httpHeaders;
    }

    public void HttpHeaders(System.Collections.Generic.Dictionary<string, string> value)
    {
        this.httpHeaders = value;
    }

    public System.Collections.Generic.Dictionary<string, string> LocalStorage()
    {
        return this.localStorage;
    }

    public void LocalStorage(System.Collections.Generic.Dictionary<string, string> value)
    {
        this.localStorage = value;
    }

    public AssetIndex PageSize()
    {
        return this.pageSize;
    }

    /// <summary>
    /// Stores the value first and then overwrites it with 1 x 1 if either side is zero or negative,
    /// so the ratio calculations never divide by a non-positive page width.
    /// </summary>
    public void PageSize(AssetIndex value)
    {
        this.pageSize = value;
        if (this.pageSize.GetWidth() <= 0 || this.pageSize.GetHeight() <= 0)
        {
            this.pageSize = new AssetIndex(1, 1);
        }
    }

    public int ViewportWidth()
    {
        return this.viewportWidth;
    }

    public void ViewportWidth(int value)
    {
        // Non-positive widths fall back to the same 1024 default the field starts with.
        this.viewportWidth = (value <= 0) ? 1024 : value;
    }

    public int ViewportHeight()
    {
        return this.viewportHeight;
    }

    public void ViewportHeight(int value)
    {
        this.viewportHeight = value;
    }

    public byte[] ConfigurationData()
    {
        return this.configurationData;
    }

    public void ConfigurationData(byte[] value)
    {
        this.configurationData = value;
    }

    public System.Text.Encoding TextEncoding()
    {
        return this.textEncoding;
    }

    public void TextEncoding(System.Text.Encoding value)
    {
        this.textEncoding = value;
    }

    public bool ShareCookies()
    {
        return this.shareCookies;
    }

    public void ShareCookies(bool value)
    {
        this.shareCookies = value;
    }

    public bool DisableCache()
    {
        return this.disableCache;
    }

    public void DisableCache(bool value)
    {
        this.disableCache = value;
    }

    public bool DebugLogging()
    {
        return this.debugLogging;
    }

    public void DebugLogging(bool value)
    {
        this.debugLogging = value;
    }

    public bool AllowLocalFiles()
    {
        return this.allowLocalFiles;
    }

    public void AllowLocalFiles(bool value)
    {
        this.allowLocalFiles = value;
    }

    public bool JavaScriptEnabled()
    {
        return this.javaScriptEnabled;
    }

    public void JavaScriptEnabled(bool value)
    {
        this.javaScriptEnabled = value;
    }

    public int ScriptTimeout()
    {
        return this.scriptTimeout;
    }

    public void ScriptTimeout(int value)
    {
        this.scriptTimeout = value;
    }

    public bool TransparentBackground()
    {
        return this.transparentBackground;
    }

    public void TransparentBackground(bool value)
    {
        this.transparentBackground = value;
    }

    public int ScalePercent()
    {
        return this.scalePercent;
    }

    public void ScalePercent(int value)
    {
        this.scalePercent = value;
    }

    public bool IgnoreScriptErrors()
    {
        return this.ignoreScriptErrors;
    }

    public void IgnoreScriptErrors(bool value)
    {
        this.ignoreScriptErrors = value;
    }

    public float MarginTop()
    {
        return this.marginTop;
    }

    public void MarginTop(float value)
    {
        this.marginTop = value;
    }

    public float MarginBottom()
    {
        return this.marginBottom;
    }

    public void MarginBottom(float value)
    {
        this.marginBottom = value;
    }

    public float MarginLeft()
    {
        return this.marginLeft;
    }

    public void MarginLeft(float value)
    {
        this.marginLeft = value;
    }

    public float MarginRight()
    {
        return this.marginRight;
    }

    public void MarginRight(float value)
    {
        this.marginRight = value;
    }

    public string HeaderText()
    {
        return this.headerText;
    }

    public void HeaderText(string value)
    {
        this.headerText = value;
    }

    public string[] WaitSelectors()
    {
        return this.waitSelectors;
    }

    public void WaitSelectors(string[] value)
    {
        this.waitSelectors = value;
    }

    public int WaitTimeout()
    {
        return this.waitTimeout;
    }

    public void WaitTimeout(int value)
    {
        this.waitTimeout = value;
    }

    public int WaitInterval()
    {
        return this.waitInterval;
    }

    public void WaitInterval(int value)
    {
        this.waitInterval = value;
    }

    public string[] ExcludedElements()
    {
        return this.excludedElements;
    }

    public void ExcludedElements(string[] value)
    {
        this.excludedElements = value;
    }

    public string[] StickyElements()
    {
        return this.stickyElements;
    }

    public void StickyElements(string[] value)
    {
        this.stickyElements = value;
    }

    public string HeadHtml()
    {
        return this.headHtml;
    }

    public void HeadHtml(string value)
    {
        this.headHtml = value;
    }

    public string CustomCss()
    {
        return this.customCss;
    }

    public void CustomCss(string value)
    {
        this.customCss = value;
    }

    public int WaitTime()
    {
        return this.waitTime;
    }

    public void WaitTime(int value)
    {
        this.waitTime = value;
    }

    public string CustomScript()
    {
        return this.customScript;
    }

    public void CustomScript(string value)
    {
        this.customScript = value;
    }

    public bool HeaderFooterImages()
    {
        return this.headerFooterImages;
    }

    public void HeaderFooterImages(bool value)
    {
        this.headerFooterImages = value;
    }

    public bool CollectStatistics()
    {
        return this.collectStatistics;
    }

    public void CollectStatistics(bool value)
    {
        this.collectStatistics = value;
    }

    public bool EnableAnimations()
    {
        return this.enableAnimations;
    }

    public void EnableAnimations(bool value)
    {
        this.enableAnimations = value;
    }

    public string BrowserPath()
    {
        return this.browserPath;
    }

    public void BrowserPath(string value)
    {
        this.browserPath = value;
    }

    public int DebugPort()
    {
        return this.debugPort;
    }

    public void DebugPort(int value)
    {
        this.debugPort = value;
    }

    public string ProxyAddress()
    {
        return this.proxyAddress;
    }

    public void ProxyAddress(string value)
    {
        this.proxyAddress = value;
    }

    public string ProxyUser()
    {
        return this.proxyUser;
    }

    public void ProxyUser(string value)
    {
        this.proxyUser = value;
    }

    public string ConversionLog()
    {
        return this.conversionLog;
    }

    public void ConversionLog(string value)
    {
        this.conversionLog = value;
    }

    public string StatusMessage()
    {
        return this.statusMessage;
    }

    public void StatusMessage(string value)
    {
        this.statusMessage = value;
    }

    public string[] PrintAreaSelectors()
    {
        return this.printAreaSelectors;
    }

    public void PrintAreaSelectors(string[] value)
    {
        this.printAreaSelectors = value;
    }

    public string RequestTag()
    {
        return this.requestTag;
    }

    public void RequestTag(string value)
    {
        this.requestTag = value;
    }

    public string StampText()
    {
        return this.stampText;
    }

    public void StampText(string value)
    {
        this.stampText = value;
    }

    public string StampLabel()
    {
        return this.stampLabel;
    }

    public void StampLabel(string value)
    {
        this.stampLabel = value;
    }

    public string StampFont()
    {
        return this.stampFont;
    }

    public void StampFont(string value)
    {
        this.stampFont = value;
    }

    public string StampColor()
    {
        return this.stampColor;
    }

    public void StampColor(string value)
    {
        this.stampColor = value;
    }

    public string StampBackground()
    {
        return this.stampBackground;
    }

    public void StampBackground(string value)
    {
        this.stampBackground = value;
    }

    public string StampPosition()
    {
        return this.stampPosition;
    }

    public void StampPosition(string value)
    {
        this.stampPosition = value;
    }

    public int StampWidth()
    {
        return this.stampWidth;
    }

    public void StampWidth(int value)
    {
        this.stampWidth = value;
    }

    public int StampHeight()
    {
        return this.stampHeight;
    }

    public void StampHeight(int value)
    {
        this.stampHeight = value;
    }

    /// <summary>
    /// Private so that only ReadStatistics and the result paths replace the instance callers see.
    /// </summary>
    private ConversionStatistics Statistics()
    {
        return this.statistics;
    }

    private void Statistics(ConversionStatistics value)
    {
        this.statistics = value;
    }

    public Newtonsoft.Json.Linq.JArray AccessLog()
    {
        return this.accessLog;
    }

    public void AccessLog(Newtonsoft.Json.Linq.JArray value)
    {
        this.accessLog = value;
    }

    public bool CompressImages()
    {
        return this.compressImages;
    }

    public void CompressImages(bool value)
    {
        this.compressImages = value;
    }

    public int ImageQuality()
    {
        return this.imageQuality;
    }

    public void ImageQuality(int value)
    {
        this.imageQuality = value;
    }

    public bool EmbedFonts()
    {
        return this.embedFonts;
    }

    public void EmbedFonts(bool value)
    {
        this.embedFonts = value;
    }

    public string PageLabels()
    {
        return this.pageLabels;
    }

    public void PageLabels(string value)
    {
        this.pageLabels = value;
    }

    public string PageBreaks()
    {
        return this.pageBreaks;
    }

    public void PageBreaks(string value)
    {
        this.pageBreaks = value;
    }

    public bool Linearize()
    {
        return this.linearize;
    }

    public void Linearize(bool value)
    {
        this.linearize = value;
    }

    public bool SplitPages()
    {
        return this.splitPages;
    }

    public void SplitPages(bool value)
    {
        this.splitPages = value;
    }

    public bool ProtectContent()
    {
        return this.protectContent;
    }

    public void ProtectContent(bool value)
    {
        this.protectContent = value;
    }

    public double ProtectionOffset()
    {
        return this.protectionOffset;
    }

    public void ProtectionOffset(double value)
    {
        this.protectionOffset = value;
    }

    public bool ProtectFilePaths()
    {
        return this.protectFilePaths;
    }

    public void ProtectFilePaths(bool value)
    {
        this.protectFilePaths = value;
    }

    public bool ContentProtected()
    {
        return this.contentProtected;
    }

    /// <summary>
    /// Private setter: the value comes only from the statistics file, never from callers.
    /// </summary>
    private void ContentProtected(bool value)
    {
        this.contentProtected = value;
    }

    public double ProtectedHeight()
    {
        return this.protectedHeight;
    }

    private void ProtectedHeight(double value)
    {
        this.protectedHeight = value;
    }

    internal ResponseData LayoutData()
    {
        return this.layoutData;
    }

    private void LayoutData(ResponseData value)
    {
        this.layoutData = value;
    }

    public float ContentWidth()
    {
        return this.contentWidth;
    }

    public void ContentWidth(float value)
    {
        this.contentWidth = value;
    }

    /// <summary>
    /// Divides ContentWidth by the ratio of page width in pixels to viewport width. Example: page
    /// width 612 gives 816 px, and 816 / 1024 = 0.796875; ContentWidth 800 then gives about
    /// 1003.92. Returns 0 when ContentWidth is zero or negative.
    /// </summary>
    internal double ComputeZoomFactor()
    {
        if (this.ContentWidth() <= 0)
        {
            return 0;
        }

        return this.ContentWidth() / (PointsToPixels((double)this.pageSize.GetWidth()) / this.ViewportWidth());
    }

    private string BuildPageSizeCss()
    {
        // Despite the variable name, this is the zoom factor from ComputeZoomFactor, formatted
        // with a lookup format string in the invariant culture.
        double inches = this.ComputeZoomFactor();
        string ptValue = inches.ToString(StringLookup.sfz(-1029339264), System.Globalization.CultureInfo.InvariantCulture);
        // Multiplying by 96/72 is the same 4/3 scaling that PointsToPixels uses; 1003.92 becomes
        // about 1338.56.
        string pxValue = ((inches * 96.0) / 72.0).ToString(StringLookup.sfz(-1029339264), System.Globalization.CultureInfo.InvariantCulture);
        return StringLookup.sfz(-1029339252) + pxValue + StringLookup.sfz(-1029339200) + ptValue + StringLookup.sfz(-1029339701);
    }

    /// <summary>
    /// True only when SplitPages is on and ViewportHeight is positive. This mode changes the
    /// request (scripts flag off, computed page breaks, no protection offset), caps the reported
    /// height and enables ProcessPayload.
    /// </summary>
    internal bool IsRemoteMode()
    {
        if (this.SplitPages() && this.viewportHeight > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Number of blocks the viewport height is cut into. Example: page 612 x 792 and viewport 1024
    /// give a scaled page height of about 993.88; with no margins that is about 1325.18 px, and a
    /// height of 3000 gives ceil(2.26) + 1 = 4.
    /// </summary>
    private int ComputeChunkCount()
    {
        // If the margins use up the whole scaled page height, the value is zero or negative and a
        // single block is returned.
        double pageHeight = PointsToPixels(this.ComputePageHeight() - this.MarginTop() - this.MarginBottom());
        if (pageHeight <= 0)
        {
            return 1;
        }

        int numBlocks = (int)System.Math.Ceiling(this.viewportHeight / pageHeight) + 1;
        // Catches a zero or negative viewport height, where the ceiling plus one can drop below 1.
        if (numBlocks < 1)
        {
            return 1;
        }

        return numBlocks;
    }

    /// <summary>
    /// Page height divided by the same page-to-viewport ratio sent in the request; with 792 and a
    /// ratio of 0.796875 this gives about 993.88.
    /// </summary>
    private double ComputePageHeight()
    {
        double customSizeInches = PointsToPixels((double)this.pageSize.GetWidth()) / this.ViewportWidth();
        return this.pageSize.GetHeight() / customSizeInches;
    }

    public bool ReuseSession()
    {
        return this.reuseSession;
    }

    public void ReuseSession(bool value)
    {
        this.reuseSession = value;
    }

    public ag GetSource()
    {
        return this.source;
    }

    public void SetSource(ag value)
    {
        this.source = value;
    }

    public bool AutoUpdate()
    {
        return this.autoUpdate;
    }

    public void SetAutoUpdate(bool value)
    {
        this.autoUpdate = value;
    }

    public ConnectionTarget Target()
    {
        return this.target;
    }

    public void Target(ConnectionTarget value)
    {
        this.target = value;
    }

    /// <summary>
    /// Uses ServiceHost.IsRemote; SendAsync and Send use ServiceHost.GetRunner to get the service.
    /// </summary>
    internal bool IsPortable()
    {
        return ServiceHost.IsRemote(this.Target());
    }

    /// <summary>
    /// Portable targets always report false. Otherwise InstallPath must be set, because
    /// Path.GetFullPath rejects null or empty input.
    /// </summary>
    internal bool IsInstalled()
    {
        if (this.IsPortable())
        {
            return false;
        }

        return ProcessRunner.IsEngineInstalled(System.IO.Path.GetFullPath(this.InstallPath()), this.AutoUpdate(), this.backend);
    }

    public string GetLocale()
    {
        return this.locale;
    }

    public void SetLocale(string value)
    {
        this.locale = value;
    }

    public bool FailOnScriptErrors()
    {
        return this.failOnScriptErrors;
    }

    public void FailOnScriptErrors(bool value)
    {
        this.failOnScriptErrors = value;
    }

    private string GetExecutableName()
    {
        return this.backend.GetExecutableName();
    }

    /// <summary>
    /// Scales by 4/3, so 72 becomes 96 and 612 becomes 816.
    /// </summary>
    private static double PointsToPixels(double points)
    {
        return points * 4.0 / 3.0;
    }

    /// <summary>
    /// Scales by 3/4, so a viewport width of 1024 is sent as 768.
    /// </summary>
    private static double PixelsToPoints(double px)
    {
        return px * 3.0 / 4.0;
    }

    /// <summary>
    /// Does nothing when InstallPath is already set. Otherwise it takes the first existing
    /// candidate folder; if none exists, or the search throws, it stores a built fallback path and
    /// marks it as guessed.
    /// </summary>
    private void ResolveInstallPath(string fileName)
    {
        if (!string.IsNullOrEmpty(this.InstallPath()))
        {
            return;
        }

        try
        {
            foreach (string path in EnumerateCandidateDirectories(fileName))
            {
                if (System.IO.Directory.Exists(path))
                {
                    this.InstallPath(path);
                    return;
                }
            }

            this.InstallPath(StringLookup.sfz(-1029362036) + System.IO.Path.DirectorySeparatorChar + fileName + System.IO.Path.DirectorySeparatorChar);
            this.installPathGuessed = true;
        }
        catch (System.Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029339822) + ex.Message);
            this.InstallPath(StringLookup.sfz(-1029362036) + System.IO.Path.DirectorySeparatorChar + fileName + System.IO.Path.DirectorySeparatorChar);
            this.installPathGuessed = true;
        }
    }

    /// <summary>
    /// Normalizes each candidate to a full path without trailing separators and keeps one copy per
    /// case-insensitive match. Empty entries and paths that GetFullPath rejects are skipped. A
    /// lookup text is used when no path survives.
    /// </summary>
    internal static string BuildMissingDirectoryMessage(string baseDir, System.Collections.Generic.IEnumerable<string> candidates)
    {
        System.Collections.Generic.List<string> checkedPaths = new System.Collections.Generic.List<string>();
        foreach (var candidate in candidates)
        {
            try
            {
                if (string.IsNullOrEmpty(candidate))
                {
                    continue;
                }

                string fullPath = System.IO.Path.GetFullPath(candidate).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
                if (!checkedPaths.Exists(p => string.Equals(p, fullPath, System.StringComparison.OrdinalIgnoreCase)))
                {
                    checkedPaths.Add(fullPath);
                }
            }
            catch
            {
                continue;
            }
        }

        return StringLookup.sfz(-1029339799) + baseDir +
               StringLookup.sfz(-1029339950) + (checkedPaths.Count == 0 ? StringLookup.sfz(-1029339964) : string.Join(StringLookup.sfz(-1029355831), checkedPaths)) + StringLookup.sfz(-1029339933);
    }

    /// <summary>
    /// Runs the same search as ResolveInstallPath but changes no state and returns null instead of
    /// a fallback when nothing exists or the search throws.
    /// </summary>
    internal static string FindExistingDirectory(string fileName)
    {
        try
        {
            foreach (string path in EnumerateCandidateDirectories(fileName))
            {
                if (System.IO.Directory.Exists(path))
                {
                    return path;
                }
            }
        }
        catch (System.Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029340276) + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Lazy. For each root, the nested folder under the rendering subfolder is yielded before the
    /// folder directly under the root, so the nested layout wins when both exist.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<string> EnumerateCandidateDirectories(string fileName)
    {
        foreach (string root in EnumerateSearchRoots())
        {
            if (!string.IsNullOrEmpty(root))
            {
                yield return System.IO.Path.Combine(root, "rendering", fileName);
                yield return System.IO.Path.Combine(root, fileName);
            }
        }
    }

    /// <summary>
    /// Order: app base directory, then this assembly's location and code base, then the entry
    /// assembly, then the calling assembly. Null or blank entries are skipped; duplicates are not
    /// removed.
    /// </summary>
    private static System.Collections.Generic.IEnumerable<string> EnumerateSearchRoots()
    {
        foreach (var c in new[]
        {
            System.AppDomain.CurrentDomain.BaseDirectory,
            GetAssemblyLocationDirectory(typeof(ApiClient).Assembly),
            GetAssemblyCodeBaseDirectory(typeof(ApiClient).Assembly),
            GetAssemblyLocationDirectory(System.Reflection.Assembly.GetEntryAssembly()),
            GetAssemblyCodeBaseDirectory(System.Reflection.Assembly.GetEntryAssembly()),
            GetAssemblyLocationDirectory(System.Reflection.Assembly.GetCallingAssembly()),
            GetAssemblyCodeBaseDirectory(System.Reflection.Assembly.GetCallingAssembly())
        })
        {
            if (!string.IsNullOrWhiteSpace(c))
            {
                yield return c;
            }
        }
    }

    /// <summary>
    /// Returns null for a null assembly, for an empty Location (as with assemblies loaded from
    /// memory), or when reading the location throws.
    /// </summary>
    private static string GetAssemblyLocationDirectory(System.Reflection.Assembly assembly)
    {
        try
        {
            return assembly != null && !string.IsNullOrEmpty(assembly.Location) ? System.IO.Path.GetDirectoryName(assembly.Location) : null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// CodeBase is a URI, and Uri.LocalPath turns a file URI into a local path. Any failure along
    /// the way yields null so that the search simply skips this root.
    /// </summary>
    private static string GetAssemblyCodeBaseDirectory(System.Reflection.Assembly assembly)
    {
        if (assembly == null)
        {
            return null;
        }

        try
        {
            string codeBase = assembly.CodeBase;
            if (string.IsNullOrEmpty(codeBase))
            {
                return null;
            }

            return System.IO.Path.GetDirectoryName(new System.Uri(codeBase).LocalPath);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Convert and capture entry points share one core path; they differ only in the call-site
    /// value set first, which goes into the request and decides post-processing.
    /// </summary>
    public byte[] ConvertUrl(string bodyString, out ConversionStatistics stats, out string err)
    {
        this.lastCallSite = StringLookup.sfz(-1029334716);
        return this.ConvertCore(bodyString, null, null, false, out stats, out err);
    }

    public byte[] ConvertHtml(string bodyBase64, string htmlPageUrl, out ConversionStatistics stats, out string err)
    {
        this.lastCallSite = StringLookup.sfz(-1029334716);
        // The base URL is checked here before any shared state is touched, so a rejected file URI
        // never reaches PrepareSource.
        this.EnsureFileUriAllowed(htmlPageUrl);
        return this.ConvertCore(null, bodyBase64, htmlPageUrl, true, out stats, out err);
    }

    public byte[] CaptureUrl(string bodyString, out ConversionStatistics stats, out string err)
    {
        this.lastCallSite = StringLookup.sfz(-1029340224);
        return this.ConvertCore(bodyString, null, null, false, out stats, out err);
    }

    public byte[] CaptureHtml(string bodyBase64, string htmlPageUrl, out ConversionStatistics stats, out string err)
    {
        this.lastCallSite = StringLookup.sfz(-1029340224);
        this.EnsureFileUriAllowed(htmlPageUrl);
        return this.ConvertCore(null, bodyBase64, htmlPageUrl, true, out stats, out err);
    }

    /// <summary>
    /// Throws only when RestrictFileAccess is on and the base URL resolves to a file URI. The throw
    /// sits inside the try but is not a UriFormatException, so it still reaches the caller.
    /// </summary>
    private void EnsureFileUriAllowed(string htmlPageUrl)
    {
        if (!this.restrictFileAccess)
        {
            return;
        }

        if (string.IsNullOrEmpty(htmlPageUrl))
        {
            return;
        }

        try
        {
            System.UriBuilder pageUriBuilder = CreateUriBuilder(htmlPageUrl);
            if (pageUriBuilder.Uri.IsFile)
            {
                throw new System.Exception(StringLookup.sfz(-1029340214));
            }
        }
        catch (System.UriFormatException)
        {
            // Invalid or relative URIs are accepted unchanged.
        }
    }

    /// <summary>
    /// For URLs, the normalized URI string replaces the input. Portable targets return early after
    /// recording the loopback host and possibly rewriting links. Other targets must have the
    /// backend executable in InstallPath, or this throws.
    /// </summary>
    private string PrepareSource(string urlString, string htmlPageUrl, bool base64, ref string html)
    {
        if (!base64)
        {
            System.UriBuilder uriBuilder = CreateUriBuilder(urlString);

            // The restricted-access check comes before the portable check, so a restricted caller
            // always gets the restriction message for a file URI.
            if (this.restrictFileAccess && uriBuilder.Uri.IsFile)
            {
                throw new System.Exception(StringLookup.sfz(-1029340214));
            }

            if (this.IsPortable())
            {
                if (uriBuilder.Uri.IsFile)
                {
                    throw new System.Exception(StringLookup.sfz(-1029340388));
                }
            }

            urlString = uriBuilder.Uri.ToString();
        }
        else if (this.IsPortable() && IsFileUri(htmlPageUrl))
        {
            throw new System.Exception(StringLookup.sfz(-1029340461));
        }

        if (this.IsPortable())
        {
            this.loopbackHost = GetLoopbackHost(base64 ? htmlPageUrl : urlString);

            // Links are rewritten only for supplied HTML and only while file access is
            // unrestricted; the rewritten text flows back through the ref parameter into the
            // request.
            if (base64)
            {
                if (!this.restrictFileAccess)
                {
                    html = RewriteLinks(html);
                }
            }

            System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029340782) + (urlString ?? StringLookup.sfz(-1029340755)) + StringLookup.sfz(-1029340712) + base64);
            return urlString;
        }

        // Runs before the install path is resolved and checked, and only for non-portable targets.
        ServiceHost.PrepareLocalEngine(this.backend);

        this.ResolveInstallPath(StringLookup.sfz(-1029333798));

        if (!System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetFullPath(this.InstallPath()), this.GetExecutableName())))
        {
            // A guessed path produces a message listing every search root, while an explicit path
            // produces a message naming that one folder.
            string errMsg = this.installPathGuessed ? BuildMissingDirectoryMessage(StringLookup.sfz(-1029333798), EnumerateSearchRoots()) : StringLookup.sfz(-1029340721) + System.IO.Path.GetFullPath(this.InstallPath()) + StringLookup.sfz(-1029340885);
            System.Diagnostics.Trace.TraceError(errMsg);
            throw new System.Exception(errMsg);
        }

        System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029340846) + (urlString ?? StringLookup.sfz(-1029340755)) + StringLookup.sfz(-1029340712) + base64);
        return urlString;
    }

    /// <summary>
    /// A rooted path that lacks the lookup substring becomes an absolute file URI. Anything else,
    /// including a path that fails that conversion, goes to UriBuilder(string), which uses http
    /// when no scheme is given and throws UriFormatException on invalid text.
    /// </summary>
    private static System.UriBuilder CreateUriBuilder(string urlString)
    {
        if (!string.IsNullOrEmpty(urlString) &&
            urlString.IndexOf(StringLookup.sfz(-1029340811), System.StringComparison.Ordinal) < 0 &&
            System.IO.Path.IsPathRooted(urlString))
        {
            try
            {
                return new System.UriBuilder(new System.Uri(System.IO.Path.GetFullPath(urlString)));
            }
            catch (System.Exception)
            {
            }
        }

        return new System.UriBuilder(urlString);
    }

    /// <summary>
    /// Returns the host only for absolute non-file URIs whose host matches the lookup name or
    /// suffix, or parses as a loopback or any-address IP. Brackets are trimmed first so that an
    /// IPv6 host like [::1] parses.
    /// </summary>
    private static string GetLoopbackHost(string urlString)
    {
        if (string.IsNullOrEmpty(urlString) ||
            !System.Uri.TryCreate(urlString, System.UriKind.Absolute, out System.Uri page) ||
            page.IsFile)
        {
            return null;
        }

        string host = page.Host.Trim('[', ']');
        if (host.Length == 0)
        {
            return null;
        }

        if (string.Equals(host, StringLookup.sfz(-1029340801), System.StringComparison.OrdinalIgnoreCase) ||
            host.EndsWith(StringLookup.sfz(-1029340817), System.StringComparison.OrdinalIgnoreCase))
        {
            return host;
        }

        if (System.Net.IPAddress.TryParse(host, out System.Net.IPAddress address) &&
            (System.Net.IPAddress.IsLoopback(address) ||
             address.Equals(System.Net.IPAddress.Any) ||
             address.Equals(System.Net.IPAddress.IPv6Any)))
        {
            return host;
        }

        return null;
    }

    private static string FormatHostHint(string block)
    {
        return StringLookup.sfz(-1029341026) + block + StringLookup.sfz(-1029341003);
    }

    /// <summary>
    /// A new UrlRewriter is created per call, so the alias map and counter start empty for each
    /// document. Text without the lookup marker is returned untouched. The five passes run in
    /// order, each on the output of the one before.
    /// </summary>
    internal static string RewriteLinks(string html)
    {
        UrlRewriter rewriter = new UrlRewriter();
        if (string.IsNullOrEmpty(html) ||
            html.IndexOf(StringLookup.sfz(-1029337169), System.StringComparison.OrdinalIgnoreCase) < 0)
        {
            return html;
        }

        rewriter.Aliases = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.Ordinal);
        rewriter.NextAlias = 0L;
        rewriter.AliasFor = new System.Func<string, string>(rewriter.GetAlias);
        html = rewriteHttpsPattern.Replace(html, new System.Text.RegularExpressions.MatchEvaluator(rewriter.Rewrite));
        html = rewriteHttpPattern.Replace(html, new System.Text.RegularExpressions.MatchEvaluator(rewriter.Rewrite));
        html = rewriteSrcPattern.Replace(html, new System.Text.RegularExpressions.MatchEvaluator(rewriter.Rewrite));
        html = rewriteHrefPattern.Replace(html, new System.Text.RegularExpressions.MatchEvaluator(rewriter.Rewrite));
        html = rewriteCssPattern.Replace(html, new System.Text.RegularExpressions.MatchEvaluator(rewriter.Rewrite));
        return html;
    }

    /// <summary>
    /// The extension is lowercased, so matching ignores case. The first matching branch wins, and
    /// any extension not listed gets the final default value.
    /// </summary>
    private static string GetMimeType(string path)
    {
        string ext = System.IO.Path.GetExtension(path).ToLowerInvariant();

        if (ext == StringLookup.sfz(-1029362424)) return StringLookup.sfz(-1029362543);
        if (ext == StringLookup.sfz(-1029362379) || ext == StringLookup.sfz(-1029362370)) return StringLookup.sfz(-1029362559);
        if (ext == StringLookup.sfz(-1029337125)) return StringLookup.sfz(-1029337244);
        if (ext == StringLookup.sfz(-1029337293)) return StringLookup.sfz(-1029337452);
        if (ext == StringLookup.sfz(-1029337148)) return StringLookup.sfz(-1029337465);
        if (ext == StringLookup.sfz(-1029337103)) return StringLookup.sfz(-1029337413);
        if (ext == StringLookup.sfz(-1029337094)) return StringLookup.sfz(-1029337429);
        if (ext == StringLookup.sfz(-1029337301)) return StringLookup.sfz(-1029337380);
        if (ext == StringLookup.sfz(-1029337113)) return StringLookup.sfz(-1029337393);
        if (ext == StringLookup.sfz(-1029337265) || ext == StringLookup.sfz(-1029337328)) return StringLookup.sfz(-1029337348);
        if (ext == StringLookup.sfz(-1029337338) || ext == StringLookup.sfz(-1029337257)) return StringLookup.sfz(-1029337582);
        if (ext == StringLookup.sfz(-1029337277)) return StringLookup.sfz(-1029337598);
        if (ext == StringLookup.sfz(-1029337223)) return StringLookup.sfz(-1029337550);
        if (ext == StringLookup.sfz(-1029362911)) return StringLookup.sfz(-1029362735);
        if (ext == StringLookup.sfz(-1029362902)) return StringLookup.sfz(-1029362722);
        if (ext == StringLookup.sfz(-1029362401)) return StringLookup.sfz(-1029362309);
        if (ext == StringLookup.sfz(-1029337315)) return StringLookup.sfz(-1029337563);
        if (ext == StringLookup.sfz(-1029337281)) return StringLookup.sfz(-1029337515);
        return StringLookup.sfz(-1029362512);
    }

    /// <summary>
    /// Only absolute URIs can count; null, empty or relative text returns false.
    /// </summary>
    private static bool IsFileUri(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }

        if (System.Uri.TryCreate(url, System.UriKind.Absolute, out System.Uri uri))
        {
            return uri.IsFile;
        }

        return false;
    }

    /// <summary>
    /// Traces the message and any stack text, then appends the loopback hint for portable targets.
    /// A true flag builds RecognizedEngineErrorException from the message alone; otherwise a plain Exception carries the stack
    /// text after a separator. Both wrap innerError.
    /// </summary>
    private System.Exception CreateException(bool err, string message, string stack)
    {
        System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029337532) + message);
        if (stack != null)
        {
            System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029337707) + stack);
        }

        if (this.IsPortable() && this.loopbackHost != null)
        {
            message = message + StringLookup.sfz(-1029434832) + FormatHostHint(this.loopbackHost);
        }

        var exception = err ? new RecognizedEngineErrorException(message, this.innerError) : new System.Exception(!string.IsNullOrEmpty(stack) ? message + StringLookup.sfz(-1029434832) + stack : message, this.innerError);
        return exception;
    }

    private byte[] ConvertCore(string url, string resolvedHtml, string htmlPageUrl, bool base64, out ConversionStatistics stats, out string err)
    {
        byte[] fileContents = null;
        bool workerErrRecognized = false;
        string workerErrMessage = null;
        string workerErrStack = null;

        // Paired with the release in the finally block. Because PrepareSource sits inside the try,
        // a validation failure still releases.
        CacheState.GetGate().Wait();
        try
        {
            url = this.PrepareSource(url, htmlPageUrl, base64, ref resolvedHtml);

            // The worker writes its results into these captured locals. Join makes the caller
            // wait, so the locals are complete before they are read below.
            System.Threading.Thread worker = new System.Threading.Thread(new System.Threading.ThreadStart(() =>
            {
                this.Send(url, resolvedHtml, htmlPageUrl, base64, ref fileContents, ref workerErrRecognized, ref workerErrMessage, ref workerErrStack);
            }));

            // The worker uses a single-threaded apartment only when PathHelper.NeedsSingleThreadedApartment() returns true.
            if (PathHelper.NeedsSingleThreadedApartment())
            {
                worker.SetApartmentState(System.Threading.ApartmentState.STA);
            }

            worker.Start();
            worker.Join();
        }
        finally
        {
            CacheState.GetGate().Release();
        }

        // Worker errors are rethrown on the calling thread after the release, whereas
        // PrepareSource errors propagate unchanged.
        if (workerErrMessage != null)
        {
            throw this.CreateException(workerErrRecognized, workerErrMessage, workerErrStack);
        }

        // With statistics collection off, the stored instance is cleared, so the stats output is
        // null.
        if (!this.CollectStatistics())
        {
            this.Statistics(null);
        }

        stats = this.Statistics();
        err = this.ConversionLog();
        return fileContents;
    }

    public System.Threading.Tasks.Task<ResponseInfo> ConvertUrlAsync(string bodyString, System.Threading.CancellationToken cancellationToken)
    {
        this.lastCallSite = StringLookup.sfz(-1029334716);
        return this.ConvertCoreAsync(bodyString, null, null, false, cancellationToken);
    }

    public System.Threading.Tasks.Task<ResponseInfo> ConvertHtmlAsync(string bodyBase64, string htmlPageUrl, System.Threading.CancellationToken cancellationToken)
    {
        this.lastCallSite = StringLookup.sfz(-1029334716);
        this.EnsureFileUriAllowed(htmlPageUrl);
        return this.ConvertCoreAsync(null, bodyBase64, htmlPageUrl, true, cancellationToken);
    }

    public System.Threading.Tasks.Task<ResponseInfo> CaptureUrlAsync(string bodyString, System.Threading.CancellationToken cancellationToken)
    {
        this.lastCallSite = StringLookup.sfz(-1029340224);
        return this.ConvertCoreAsync(bodyString, null, null, false, cancellationToken);
    }

    public System.Threading.Tasks.Task<ResponseInfo> CaptureHtmlAsync(string bodyBase64, string htmlPageUrl, System.Threading.CancellationToken cancellationToken)
    {
        this.lastCallSite = StringLookup.sfz(-1029340224);
        this.EnsureFileUriAllowed(htmlPageUrl);
        return this.ConvertCoreAsync(null, bodyBase64, htmlPageUrl, true, cancellationToken);
    }

    /// <summary>
    /// Cancellation is checked before waiting on the gate. The gate's release in the finally block
    /// runs whether PrepareSource or the send fails.
    /// </summary>
    private async System.Threading.Tasks.Task<ResponseInfo> ConvertCoreAsync(string url, string resolvedHtml, string htmlPageUrl, bool base64, System.Threading.CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        await CacheState.GetGate().WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            url = this.PrepareSource(url, htmlPageUrl, base64, ref resolvedHtml);
            return await this.SendAsync(url, resolvedHtml, htmlPageUrl, base64, cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            CacheState.GetGate().Release();
        }
    }

    /// <summary>
    /// Async counterpart of Send. Cancellation closes the session once (only if a context was
    /// created) and rethrows with the caller's token. Other errors are recorded and thrown through
    /// CreateException after the finally block has closed the session.
    /// </summary>
    private async System.Threading.Tasks.Task<ResponseInfo> SendAsync(string url, string resolvedHtml, string htmlPageUrl, bool base64, System.Threading.CancellationToken cancellationToken)
    {
        byte[] fileContents = null;
        bool errRecognized = false;
        string errMessage = null;
        string errStack = null;
        RequestContext context = null;
        bool closed = false;

        try
        {
            try
            {
                context = this.CreateRequestContext(url, resolvedHtml, htmlPageUrl, base64);
                int exitCode = await ServiceHost.GetRunner(this.Target(), this.backend).RunAsync(this.CreateLoadRequest(context), cancellationToken).ConfigureAwait(false);
                fileContents = this.ReadOutput(context, exitCode, out errRecognized, out errMessage);
            }
            catch (System.OperationCanceledException)
            {
                if (context != null)
                {
                    closed = true;
                    await this.CloseAsync().ConfigureAwait(false);
                }

                throw new System.OperationCanceledException(cancellationToken);
            }
            catch (System.Exception ex)
            {
                this.innerError = DocumentException.Unwrap(ex);
                errRecognized = IsRetryableError(ex.Message);
                errMessage = ex.Message;
                if (ex.InnerException != null)
                {
                    errStack = ex.InnerException.Message;
                }
            }
        }
        finally
        {
            // Skipped when the cancel handler has already closed the session.
            if (context != null && !closed)
            {
                await this.CloseAsync().ConfigureAwait(false);
            }
        }

        if (errMessage != null)
        {
            throw this.CreateException(errRecognized, errMessage, errStack);
        }

        // Statistics are returned only when collection is on; the conversion log is always
        // included.
        return new ResponseInfo(fileContents, this.CollectStatistics() ? this.Statistics() : null, this.ConversionLog());
    }

    /// <summary>
    /// Creates a new GUID-named subfolder under the working or temp directory and stores its full
    /// path, replacing the previous one. A working directory that does not exist raises
    /// DirectoryNotFoundException rather than being created.
    /// </summary>
    private string CreateSessionFolder()
    {
        string baseDirectory = this.workingDirectory;
        if (string.IsNullOrEmpty(baseDirectory))
        {
            baseDirectory = System.IO.Path.GetTempPath();
        }

        if (!System.IO.Directory.Exists(baseDirectory))
        {
            throw new System.IO.DirectoryNotFoundException(StringLookup.sfz(-1029337715) + baseDirectory + StringLookup.sfz(-1029337687));
        }

        string conversionStageDirectory = System.IO.Path.Combine(baseDirectory, System.Guid.NewGuid().ToString());
        System.IO.DirectoryInfo dir = System.IO.Directory.CreateDirectory(conversionStageDirectory);
        this.sessionFolder = dir.FullName;
        return this.sessionFolder;
    }

    /// <summary>
    /// Tries a recursive delete once. Any failure, such as files still in use, hands the folder to
    /// a background retry thread that Send later joins.
    /// </summary>
    private void DeleteSessionFolder()
    {
        // Delete temporary conversion files...
        System.Threading.Thread thread;

        try
        {
            if (System.IO.Directory.Exists(this.sessionFolder))
            {
                System.IO.Directory.Delete(this.sessionFolder, true);
            }
        }
        catch (System.Exception)
        {
            thread = new System.Threading.Thread(this.CleanupWorker);
            thread.IsBackground = true;
            thread.Start();

            this.cleanupThreads.Add(thread);
        }
    }

    /// <summary>
    /// The flag means another attempt is needed, and it is cleared on success or when the folder no
    /// longer exists. Sleeps are 100 ms for the first 10 attempts and 300 ms afterwards, so 40
    /// attempts wait at most 1000 + 9000 ms.
    /// </summary>
    private void DeleteDirectoryWithRetry(string startPath)
    {
        bool success = true;
        int maxAttempts = 40;
        int attempts = 0;

        // Check whether another attempt should be made.
        while (success && attempts < maxAttempts)
        {
            System.Threading.Thread.Sleep(attempts < 10 ? 100 : 300);
            attempts++;

            try
            {
                if (System.IO.Directory.Exists(startPath))
                {
                    System.IO.Directory.Delete(startPath, true);
                }

                success = false;
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029337648) + attempts.ToString() + StringLookup.sfz(-1029337616) + ex.Message + StringLookup.sfz(-1029362036));
                success = true;
            }
        }
    }

    /// <summary>
    /// Blocks until every retry thread finishes, which can take about 10 seconds per thread, then
    /// empties the list so the next call starts clean.
    /// </summary>
    private void WaitForCleanupThreads()
    {
        // Wait for all threads to finish...
        if (this.cleanupThreads.Count > 0)
        {
            foreach (System.Threading.Thread thread in this.cleanupThreads)
            {
                thread.Join();
            }

            this.cleanupThreads.Clear();
        }
    }

    /// <summary>
    /// Used only for convert calls in remote mode. When protection was reported and the layout or
    /// document check returns true, the bytes come back unchanged. Otherwise, or when that check
    /// throws, the layout data is cleared and LayoutTables.ExtractPages produces the result.
    /// </summary>
    private byte[] ProcessPayload(byte[] imageBytes)
    {
        System.Collections.Generic.List<int> blocks = PageRangeParser.ParseRanges(PageRangeParser.NormalizeRanges(this.PageBreaks(), this.ComputeChunkCount()), this.ComputeChunkCount());

        // Despite the variable name, this is the viewport height converted to points; 3000 px
        // becomes 2250.
        double imageWidth = PixelsToPoints(viewportHeight);

        if (this.ContentProtected())
        {
            try
            {
                if (this.LayoutData() != null)
                {
                    if (this.LayoutData().MatchesRequestedBlocks(imageWidth, (double)this.MarginTop(), (double)this.MarginBottom(), blocks))
                    {
                        return imageBytes;
                    }
                }
                else
                {
                    using (LoadedPdfDocument document = new LoadedPdfDocument(imageBytes))
                    {
                        if (PageSelectionCheck.HasRequestedPages(document, imageWidth, (double)this.MarginTop(), (double)this.MarginBottom(), blocks))
                        {
                            return imageBytes;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029337628) + ex.Message);
            }
        }

        this.LayoutData(null);

        return LayoutTables.ExtractPages(imageBytes, imageWidth, (double)this.MarginTop(), (double)this.MarginBottom(), blocks);
    }

    /// <summary>
    /// The session folder is created first, so a missing working directory fails before the JSON is
    /// built. Three independent GUIDs name the request, the output file and the statistics file.
    /// </summary>
    private RequestContext CreateRequestContext(string url, string resolvedHtml, string htmlPageUrl, bool base64)
    {
        RequestContext context = new RequestContext();
        context.Folder = this.CreateSessionFolder();
        context.RequestId = System.Guid.NewGuid().ToString();
        context.OutputFile = System.Guid.NewGuid().ToString();
        context.StatsFile = System.Guid.NewGuid().ToString();
        context.RequestJson = this.BuildRequestJson(url, resolvedHtml, htmlPageUrl, base64, this.lastCallSite);
        return context;
    }

    private LoadRequest CreateLoadRequest(RequestContext context)
    {
        LoadRequest request = new LoadRequest();
        request.Folder = context.Folder;
        request.RequestId = context.RequestId;
        request.OutputFile = context.OutputFile;
        request.StatsFile = context.StatsFile;
        request.RequestJson = context.RequestJson;
        // Portable targets send no install path; otherwise the full path is sent, so InstallPath
        // must already be resolved by PrepareSource.
        request.InstallPath = this.IsPortable() ? null : System.IO.Path.GetFullPath(this.InstallPath());
        request.RequestTag = this.RequestTag();
        request.ReuseSession = this.ReuseSession();
        request.AutoUpdate = this.AutoUpdate();
        request.TimeoutMs = this.ComputeTimeoutMs();
        request.Backend = this.backend;
        return request;
    }

    /// <summary>
    /// Reads the output file only if it exists, but always reads statistics, which may throw. When
    /// there are no output bytes, it returns a message with the exit code through errMessage
    /// instead of throwing.
    /// </summary>
    private byte[] ReadOutput(RequestContext context, int exitCode, out bool errRecognized, out string errMessage)
    {
        errRecognized = false;
        errMessage = null;
        byte[] fileContents = null;
        string outputPath = System.IO.Path.Combine(context.Folder, context.OutputFile);
        if (System.IO.File.Exists(outputPath))
        {
            fileContents = System.IO.File.ReadAllBytes(outputPath);
        }

        this.ReadStatistics(System.IO.Path.Combine(context.Folder, context.StatsFile), exitCode);

        // Post-processing needs all three: output bytes, the convert call site and remote mode.
        if (fileContents != null && this.lastCallSite == StringLookup.sfz(-1029334716) && this.IsRemoteMode())
        {
            fileContents = this.ProcessPayload(fileContents);
        }

        if (fileContents == null)
        {
            string message = StringLookup.sfz(-1029337806) + exitCode.ToString() + StringLookup.sfz(-1029362036);
            errRecognized = IsRetryableError(message);
            errMessage = message;
        }

        return fileContents;
    }

    /// <summary>
    /// Body of the synchronous worker thread. Every failure, including from ReadOutput, is turned
    /// into error outputs rather than thrown. The session folder is deleted in the finally block,
    /// and pending retry threads are joined before the thread ends.
    /// </summary>
    private void Send(string url, string resolvedHtml, string htmlPageUrl, bool base64, ref byte[] fileContents, ref bool errRecognized, ref string errMessage, ref string errStack)
    {
        try
        {
            RequestContext context = this.CreateRequestContext(url, resolvedHtml, htmlPageUrl, base64);
            int exitCode = ServiceHost.GetRunner(this.Target(), this.backend).Run(this.CreateLoadRequest(context));
            fileContents = this.ReadOutput(context, exitCode, out errRecognized, out errMessage);
        }
        catch (System.Exception ex)
        {
            // innerError holds the wrapped exception, and the retry flag comes from the message
            // text. When there is an inner exception, its message becomes the stack part.
            this.innerError = DocumentException.Unwrap(ex);
            errRecognized = IsRetryableError(ex.Message);
            errMessage = ex.Message;
            if (ex.InnerException != null)
            {
                errStack = ex.InnerException.Message;
            }
        }
        finally
        {
            this.DeleteSessionFolder();
        }

        this.WaitForCleanupThreads();
    }

    /// <summary>
    /// default(ag) and ag.ThirdParty each map to their own text; every other value shares a third.
    /// </summary>
    internal static string GetSourceName(ag value)
    {
        if (value == default(ag))
        {
            return StringLookup.sfz(-1029409928);
        }

        if (value == ag.ThirdParty)
        {
            return StringLookup.sfz(-1029337740);
        }

        return StringLookup.sfz(-1029337753);
    }

    /// <summary>
    /// Builds the whole request from the current settings. Optional values are added only when set,
    /// and the result is indented JSON. Several keys are read back from the statistics file under
    /// the same lookup names.
    /// </summary>
    private string BuildRequestJson(string url, string resolvedHtml, string htmlPageUrl, bool base64, string callSite)
    {
        Newtonsoft.Json.Linq.JObject request = new Newtonsoft.Json.Linq.JObject();
        // HTML mode sends the markup, or an empty string when it is null, plus the base URL only
        // when one is given; URL mode sends the URL or an empty string.
        if (base64)
        {
            request[StringLookup.sfz(-1029337967)] = resolvedHtml ?? string.Empty;
            if (!string.IsNullOrEmpty(htmlPageUrl))
            {
                request[StringLookup.sfz(-1029337984)] = htmlPageUrl;
            }
        }
        else
        {
            request[StringLookup.sfz(-1029337970)] = url ?? string.Empty;
        }

        request[StringLookup.sfz(-1029337928)] = callSite;
        request[StringLookup.sfz(-1029337939)] = this.sourceWidth;
        request[StringLookup.sfz(-1029337917)] = this.renderDelay;
        request[StringLookup.sfz(-1029337861)] = this.sanitizeMetadata;
        request[StringLookup.sfz(-1029338095)] = this.ScriptTimeout();
        request[StringLookup.sfz(-1029338110)] = this.viewportWidth;
        request[StringLookup.sfz(-1029338058)] = this.viewportHeight;
        request[StringLookup.sfz(-1029338067)] = this.mediaType == EngineCssMediaType.Print ? StringLookup.sfz(-1029338040) : StringLookup.sfz(-1029338019);

        // Page width in pixels divided by viewport width; 612 and 1024 give 0.796875. The page
        // height sent is 792 / 0.796875, about 993.88, and the viewport width is sent in points,
        // 768.
        double pixelRatio = PointsToPixels((double)this.pageSize.GetWidth()) / this.ViewportWidth();
        request[StringLookup.sfz(-1029337996)] = PixelsToPoints(this.ViewportWidth());
        request[StringLookup.sfz(-1029338009)] = this.pageSize.GetHeight() / pixelRatio;
        request[StringLookup.sfz(-1029338215)] = (double)this.MarginTop();
        request[StringLookup.sfz(-1029338231)] = (double)this.MarginBottom();
        request[StringLookup.sfz(-1029338182)] = (double)this.MarginLeft();
        request[StringLookup.sfz(-1029338195)] = (double)this.MarginRight();
        request[StringLookup.sfz(-1029338145)] = this.TransparentBackground();
        request[StringLookup.sfz(-1029338161)] = this.ScalePercent() > 0 ? this.ScalePercent() : 100;
        request[StringLookup.sfz(-1029338117)] = this.EnableAnimations();
        request[StringLookup.sfz(-1029338351)] = this.IgnoreScriptErrors();
        request[StringLookup.sfz(-1029338357)] = this.taggedPdf;
        request[StringLookup.sfz(-1029338336)] = this.DebugLogging();
        request[StringLookup.sfz(-1029338282)] = this.DisableCache();
        // Local file access is sent as allowed only when it is not restricted and AllowLocalFiles
        // is on.
        request[StringLookup.sfz(-1029338253)] = !this.restrictFileAccess && this.AllowLocalFiles();
        request[StringLookup.sfz(-1029338261)] = this.JavaScriptEnabled();
        request[StringLookup.sfz(-1029338496)] = this.HeaderFooterImages();
        if (!string.IsNullOrEmpty(this.HeadHtml()))
        {
            request[StringLookup.sfz(-1029338440)] = this.HeadHtml();
        }

        string css = this.CustomCss();
        if (this.ContentWidth() > 0f)
        {
            // Page-size CSS is appended after any custom CSS on a new line, so it comes last.
            css = (string.IsNullOrEmpty(css) ? string.Empty : css + System.Environment.NewLine) + this.BuildPageSizeCss();
        }

        if (!string.IsNullOrEmpty(css))
        {
            request[StringLookup.sfz(-1029338452)] = css;
        }

        request[StringLookup.sfz(-1029338428)] = this.WaitTime();

        string script = this.CustomScript();
        // The RecordIndex.GetScriptPrefix() prefix is placed before the custom script when PathHelper.IsWindows()
        // returns false or the target is portable.
        if (!PathHelper.IsWindows() || this.IsPortable())
        {
            string prefix = RecordIndex.GetScriptPrefix();
            if (!string.IsNullOrEmpty(prefix))
            {
                script = string.IsNullOrEmpty(script) ? prefix : prefix + script;
            }
        }

        if (this.ContentWidth() > 0f)
        {
            // The zoom statement is appended after the prefixed script, so it always ends the
            // script text.
            script = script + StringLookup.sfz(-1029338394) + this.ComputeZoomFactor().ToString(StringLookup.sfz(-1029339264), System.Globalization.CultureInfo.InvariantCulture) + StringLookup.sfz(-1029338594);
        }

        if (!string.IsNullOrEmpty(script))
        {
            request[StringLookup.sfz(-1029338536)] = script;
        }

        if (this.WaitSelectors() != null && this.WaitSelectors().Length != 0)
        {
            request[StringLookup.sfz(-1029338552)] = new Newtonsoft.Json.Linq.JArray(this.WaitSelectors());
            request[StringLookup.sfz(-1029338521)] = this.WaitTimeout();
            request[StringLookup.sfz(-1029338748)] = this.WaitInterval();
        }

        if (this.ExcludedElements() != null && this.ExcludedElements().Length != 0)
        {
            request[StringLookup.sfz(-1029338718)] = new Newtonsoft.Json.Linq.JArray(this.ExcludedElements());
        }

        request[StringLookup.sfz(-1029338683)] = this.CollectStatistics();

        if (this.PrintAreaSelectors() != null && this.PrintAreaSelectors().Length != 0)
        {
            request[StringLookup.sfz(-1029338632)] = new Newtonsoft.Json.Linq.JArray(this.PrintAreaSelectors());
        }

        if (this.StickyElements() != null && this.StickyElements().Length != 0)
        {
            request[StringLookup.sfz(-1029338859)] = new Newtonsoft.Json.Linq.JArray(this.StickyElements());
        }

        if (this.cookies != null && this.cookies.Count > 0)
        {
            Newtonsoft.Json.Linq.JObject cookieValues = new Newtonsoft.Json.Linq.JObject();
            foreach (System.Collections.Generic.KeyValuePair<string, string> cookie in this.cookies)
            {
                cookieValues[cookie.Key] = cookie.Value;
            }

            request[StringLookup.sfz(-1029338825)] = cookieValues;
            request[StringLookup.sfz(-1029338834)] = this.ShareCookies();
        }

        if (this.httpHeaders != null && this.httpHeaders.Count > 0)
        {
            Newtonsoft.Json.Linq.JObject headerValues = new Newtonsoft.Json.Linq.JObject();
            foreach (System.Collections.Generic.KeyValuePair<string, string> header in this.httpHeaders)
            {
                headerValues[header.Key] = header.Value;
            }

            request[StringLookup.sfz(-1029338765)] = headerValues;
        }

        if (this.localStorage != null && this.localStorage.Count > 0)
        {
            // Local storage applies only to URL mode; for supplied HTML it is only reported in a
            // trace line.
            if (base64)
            {
                System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029338774) + this.localStorage.Count.ToString() + StringLookup.sfz(-1029338982));
            }
            else
            {
                Newtonsoft.Json.Linq.JObject storageValues = new Newtonsoft.Json.Linq.JObject();
                foreach (System.Collections.Generic.KeyValuePair<string, string> item in this.localStorage)
                {
                    storageValues[item.Key] = item.Value;
                }

                request[StringLookup.sfz(-1029338896)] = storageValues;
            }
        }

        if (!string.IsNullOrEmpty(this.imagePath))
        {
            request[StringLookup.sfz(-1029338905)] = this.imagePath;
        }

        if (!string.IsNullOrEmpty(this.elementSelector))
        {
            request[StringLookup.sfz(-1029339116)] = this.elementSelector;
        }

        if (!string.IsNullOrEmpty(this.BrowserPath()))
        {
            string browser = this.BrowserPath();
            // The debug port is appended to the browser path with a lookup separator only when it
            // is greater than zero.
            if (this.DebugPort() > 0)
            {
                browser = browser + StringLookup.sfz(-1029339131) + this.DebugPort().ToString();
            }

            request[StringLookup.sfz(-1029339123)] = browser;
        }

        if (!string.IsNullOrEmpty(this.ProxyAddress()))
        {
            request[StringLookup.sfz(-1029339103)] = this.ProxyAddress();
        }

        if (!string.IsNullOrEmpty(this.ProxyUser()))
        {
            request[StringLookup.sfz(-1029339051)] = this.ProxyUser();
        }

        if (!string.IsNullOrEmpty(this.StampText()))
        {
            request[StringLookup.sfz(-1029339063)] = this.StampText();
            if (!string.IsNullOrEmpty(this.StampLabel()))
            {
                request[StringLookup.sfz(-1029339015)] = this.StampLabel();
            }

            if (!string.IsNullOrEmpty(this.StampFont()))
            {
                request[StringLookup.sfz(-1029326955)] = this.StampFont();
            }

            if (!string.IsNullOrEmpty(this.StampColor()))
            {
                request[StringLookup.sfz(-1029326927)] = this.StampColor();
            }

            if (!string.IsNullOrEmpty(this.StampBackground()))
            {
                request[StringLookup.sfz(-1029326933)] = this.StampBackground();
            }

            if (!string.IsNullOrEmpty(this.StampPosition()))
            {
                request[StringLookup.sfz(-1029326881)] = this.StampPosition();
            }

            request[StringLookup.sfz(-1029326861)] = this.StampWidth();
            request[StringLookup.sfz(-1029326872)] = this.StampHeight();
        }

        // Always false in remote mode, whatever ExecuteScripts holds.
        request[StringLookup.sfz(-1029327074)] = this.executeScripts && !this.IsRemoteMode();
        request[StringLookup.sfz(-1029327056)] = this.privateFonts;

        // Either ProtectContent or a positive offset turns protection on; the file-path flag is
        // sent only inside that case.
        if (this.ProtectContent() || this.ProtectionOffset() > 0d)
        {
            request[StringLookup.sfz(-1029327065)] = true;
            if (this.ProtectFilePaths())
            {
                request[StringLookup.sfz(-1029327012)] = true;
            }
        }

        if (this.ProtectionOffset() > 0d && !this.IsRemoteMode())
        {
            // The offset is divided by the same page-to-viewport ratio; 100 with a ratio of
            // 0.796875 is sent as about 125.49.
            double offsetRatio = PointsToPixels((double)this.pageSize.GetWidth()) / this.ViewportWidth();
            request[StringLookup.sfz(-1029326992)] = this.ProtectionOffset() / offsetRatio;
        }

        request[StringLookup.sfz(-1029327215)] = this.Linearize();
        request[StringLookup.sfz(-1029327223)] = this.ReuseSession();
        request[StringLookup.sfz(-1029327174)] = GetSourceName(this.GetSource());
        request[StringLookup.sfz(-1029327190)] = this.CompressImages();
        request[StringLookup.sfz(-1029327157)] = this.ImageQuality();
        request[StringLookup.sfz(-1029327130)] = this.EmbedFonts();

        if (!string.IsNullOrEmpty(this.GetLocale()))
        {
            request[StringLookup.sfz(-1029327332)] = this.GetLocale();
        }

        if (this.IsRemoteMode())
        {
            // In remote mode the value from PageRangeParser.NormalizeRanges, computed from PageBreaks and the chunk count,
            // replaces the raw text.
            request[StringLookup.sfz(-1029327311)] = PageRangeParser.NormalizeRanges(this.PageBreaks(), this.ComputeChunkCount());
        }
        else if (!string.IsNullOrEmpty(this.PageBreaks()))
        {
            request[StringLookup.sfz(-1029327311)] = this.PageBreaks();
        }

        if (!string.IsNullOrEmpty(this.PageLabels()))
        {
            request[StringLookup.sfz(-1029327328)] = this.PageLabels();
        }

        request[StringLookup.sfz(-1029327296)] = this.FailOnScriptErrors();
        request[StringLookup.sfz(-1029327281)] = false;
        return request.ToString(Newtonsoft.Json.Formatting.Indented);
    }

    /// <summary>
    /// Render delay plus script timeout plus 30000 ms; the defaults give 0 + 60000 + 30000 = 90000.
    /// A sum of zero or less, from negative settings or integer wrap-around, falls back to 120000.
    /// </summary>
    private int ComputeTimeoutMs()
    {
        int timeout = this.renderDelay + this.ScriptTimeout() + 30000;
        if (timeout > 0)
        {
            return timeout;
        }
        return 120000;
    }

    /// <summary>
    /// First resets the log, statistics, protection state, height and layout data, so nothing stale
    /// survives a failed read. The second parameter receives the exit code: a missing file is an
    /// error only when it is non-zero.
    /// </summary>
    private void ReadStatistics(string statsFile, int calledFrom)
    {
        this.ConversionLog(string.Empty);
        this.Statistics(new ConversionStatistics());
        this.ContentProtected(false);
        this.ProtectedHeight(0d);
        this.LayoutData(null);

        if (!System.IO.File.Exists(statsFile))
        {
            if (calledFrom != 0)
            {
                throw new System.Exception(StringLookup.sfz(-1029327235) + calledFrom.ToString() + StringLookup.sfz(-1029327426));
            }
            return;
        }

        string json = TextEncoder.DecodeUtf8(System.IO.File.ReadAllBytes(statsFile));

        // A blank file or one that fails to parse leaves the reset values in place; a parse
        // failure is traced but does not throw.
        if (string.IsNullOrEmpty(json) || json.Trim().Length == 0)
        {
            return;
        }

        Newtonsoft.Json.Linq.JObject saiData;
        try
        {
            saiData = Newtonsoft.Json.Linq.JObject.Parse(json);
        }
        catch (System.Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029327415) + ex.Message);
            return;
        }

        string err = saiData.Value<string>(StringLookup.sfz(-1029327379));
        // Actions are read before throwing so that the log and status message still reflect the
        // failed run.
        if (!string.IsNullOrEmpty(err))
        {
            this.ReadActions(saiData);
            throw new System.Exception(err);
        }

        Newtonsoft.Json.Linq.JObject cardObj = saiData.Value<Newtonsoft.Json.Linq.JObject>(StringLookup.sfz(-1029327591));
        if (cardObj != null)
        {
            this.Statistics().SetContentWidth(cardObj.Value<int>(StringLookup.sfz(-1029327607)));
            this.Statistics().SetContentHeight(cardObj.Value<int>(StringLookup.sfz(-1029327558)));
            // In remote mode the reported height is capped at ViewportHeight.
            if (this.IsRemoteMode() && this.Statistics().ContentHeight() > this.viewportHeight)
            {
                this.Statistics().SetContentHeight(this.viewportHeight);
            }

            this.Statistics().SetPageWidth((int)cardObj.Value<double>(StringLookup.sfz(-1029337996)));
            this.Statistics().SetPageHeight((int)cardObj.Value<double>(StringLookup.sfz(-1029338009)));
            this.Statistics().SetTitle(cardObj.Value<string>(StringLookup.sfz(-1029327570)) ?? string.Empty);
            this.Statistics().SetKeywords(cardObj.Value<string>(StringLookup.sfz(-1029327549)) ?? string.Empty);
            this.Statistics().SetDescription(cardObj.Value<string>(StringLookup.sfz(-1029327494)) ?? string.Empty);
            this.Statistics().SetScale(cardObj.Value<double>(StringLookup.sfz(-1029327728)));

            bool protectContent = cardObj.Value<bool?>(StringLookup.sfz(-1029327065)).GetValueOrDefault();
            bool filePathProtect = cardObj.Value<bool?>(StringLookup.sfz(-1029327012)).GetValueOrDefault();
            this.ContentProtected(protectContent || filePathProtect);
            // The height is kept only when either protection flag is set, and is read before the
            // grid object because the layout data is built from it.
            this.ProtectedHeight(this.ContentProtected() ? cardObj.Value<double?>(StringLookup.sfz(-1029327742)).GetValueOrDefault() : 0d);

            Newtonsoft.Json.Linq.JObject gridObj = cardObj.Value<Newtonsoft.Json.Linq.JObject>(StringLookup.sfz(-1029327688));
            if (gridObj != null)
            {
                // Missing grid values default to zero before the layout data is built.
                int mBlocksOnWidth = gridObj.Value<int?>(StringLookup.sfz(-1029327701)).GetValueOrDefault();
                double mBlocksOnTop = gridObj.Value<double?>(StringLookup.sfz(-1029327660)).GetValueOrDefault();
                double mBlocksOnHeight = gridObj.Value<double?>(StringLookup.sfz(-1029327650)).GetValueOrDefault();
                this.LayoutData(ResponseData.Create(mBlocksOnWidth, mBlocksOnTop, mBlocksOnHeight, this.ProtectedHeight()));
            }

            string pageConversionError = cardObj.Value<string>(StringLookup.sfz(-1029327631));
            if (!string.IsNullOrEmpty(pageConversionError))
            {
                System.Diagnostics.Trace.WriteLine(StringLookup.sfz(-1029327640) + pageConversionError);
            }
        }

        Newtonsoft.Json.Linq.JArray protectArray = saiData.Value<Newtonsoft.Json.Linq.JArray>(StringLookup.sfz(-1029327836));
        if (protectArray != null)
        {
            this.AccessLog(protectArray);
        }

        this.ReadActions(saiData);
    }

    /// <summary>
    /// Actions that start with the lookup prefix set StatusMessage to the text from index 25
    /// onward; all others are formatted with their URL and request id into the log. The log and the
    /// statistics copy are written only when the array has entries.
    /// </summary>
    private void ReadActions(Newtonsoft.Json.Linq.JObject saiData)
    {
        Newtonsoft.Json.Linq.JArray statsJArray = saiData.Value<Newtonsoft.Json.Linq.JArray>(StringLookup.sfz(-1029327787));
        if (statsJArray != null)
        {
            if (statsJArray.Count > 0)
            {
                System.Text.StringBuilder stats = new System.Text.StringBuilder();
                foreach (Newtonsoft.Json.Linq.JObject stat in statsJArray)
                {
                    string action = stat.Value<string>(StringLookup.sfz(-1029327805)) ?? string.Empty;
                    if (action.StartsWith(StringLookup.sfz(-1029327759), System.StringComparison.Ordinal))
                    {
                        this.StatusMessage(action.Substring(25));
                    }
                    else
                    {
                        string blockedUrl = stat.Value<string>(StringLookup.sfz(-1029327983)) ?? string.Empty;
                        int blockedReqID = stat.Value<int>(StringLookup.sfz(-1029327972));
                        stats.AppendFormat(StringLookup.sfz(-1029327991), action, blockedUrl, blockedReqID);
                    }
                }

                this.ConversionLog(stats.ToString());
                this.Statistics().SetLog(this.ConversionLog());
            }
        }
    }

    /// <summary>
    /// Lowercases the message and returns true when any of seven lookup substrings appears; null or
    /// empty text returns false. The result chooses between RecognizedEngineErrorException and a plain Exception in
    /// CreateException.
    /// </summary>
    private static bool IsRetryableError(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            return false;
        }

        string lower = message.ToLower();
        if (lower.Contains(StringLookup.sfz(-1029327937)) || lower.Contains(StringLookup.sfz(-1029343147)) || lower.Contains(StringLookup.sfz(-1029327953)) ||
            lower.Contains(StringLookup.sfz(-1029327906)) || lower.Contains(StringLookup.sfz(-1029327887)) || lower.Contains(StringLookup.sfz(-1029327891)) || lower.Contains(StringLookup.sfz(-1029328120)))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reads sessionFolder when the thread runs, so it retries whichever folder is stored at that
    /// moment.
    /// </summary>
    private void CleanupWorker()
    {
        this.DeleteDirectoryWithRetry(this.sessionFolder);
    }

    /// <summary>
    /// Per-call values shared by CreateRequestContext, CreateLoadRequest and ReadOutput; the file
    /// names are relative to Folder.
    /// </summary>
    private sealed class RequestContext
    {
        public string Folder;

        public string RequestId;

        public string OutputFile;

        public string StatsFile;

        public string RequestJson;
    }

    private sealed partial class UrlRewriter
    {
        /// <summary>
        /// A fresh instance serves a single RewriteLinks call. Aliases compare keys ordinally,
        /// NextAlias starts at 0, and AliasFor is bound to rewriter.GetAlias.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Aliases;

        public long NextAlias;

        public System.Func<string, string> AliasFor;

        public System.Text.RegularExpressions.MatchEvaluator Evaluator;
    }
}
