/*
 * Exposes a PDF document's viewer preferences as typed properties. Each property reads or writes
 * straight through to a preference set that is taken from the document's container when the
 * wrapper is built. Nothing is cached here, so a read returns what the underlying set holds at
 * that moment, and a write applies to that set at once. The three enum-valued properties convert
 * between the public enums and native ones by plain numeric casts.
 */
namespace SelectPdf.Universal
{
    /// <summary>
    /// Defines the PDF viewer preferences.
    /// </summary>
    public class PdfViewerPreferences
    {
        /// <summary>
        /// Assigned only in the constructor; every property getter and setter goes through this
        /// object.
        /// </summary>
        private readonly ViewerPreferenceSet _viewerPreferences;
        #region Constructors
        /// <summary>
        /// Constructors.
        /// </summary>
        /// <param name="pdfDocument">The pdf document.</param>
        internal PdfViewerPreferences(PdfDocument pdfDocument)
        {
            // A null document is rejected before its container is touched, so callers get a
            // PdfDocumentException rather than a NullReferenceException.
            if (pdfDocument == null)
                throw new PdfDocumentException(StringResources.sfz(-1029299811));
            // All later reads and writes through this wrapper go to whatever preference set the
            // container returns here.
            _viewerPreferences = pdfDocument.impl.GetViewerPreferences();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether to hide toolbar in the PDF viewer.
        /// </summary>
        public bool HideToolbar
        {
            // Like the other boolean properties, the getter and setter map one-to-one onto a pair
            // of calls on the preference set, with no checks of their own.
            get
            {
                return _viewerPreferences.GetHideToolbar();
            }
            set
            {
                _viewerPreferences.SetHideToolbar(value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to hide menubar in the PDF viewer.
        /// </summary>
        public bool HideMenuBar
        {
            get
            {
                return _viewerPreferences.GetHideMenubar();
            }
            set
            {
                _viewerPreferences.SetHideMenubar(value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to hide window UI in the PDF viewer.
        /// </summary>
        public bool HideWindowUI
        {
            get
            {
                return _viewerPreferences.GetHideWindowUI();
            }
            set
            {
                _viewerPreferences.SetHideWindowUI(value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to fit window in the PDF viewer.
        /// </summary>
        public bool FitWindow
        {
            get
            {
                return _viewerPreferences.GetFitWindow();
            }
            set
            {
                _viewerPreferences.SetFitWindow(value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to center window in the PDF viewer.
        /// </summary>
        public bool CenterWindow
        {
            get
            {
                return _viewerPreferences.GetCenterWindow();
            }
            set
            {
                _viewerPreferences.SetCenterWindow(value);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to display document title in the PDF viewer.
        /// </summary>
        public bool DisplayDocTitle
        {
            get
            {
                return _viewerPreferences.GetDisplayDocTitle();
            }
            set
            {
                _viewerPreferences.SetDisplayDocTitle(value);
            }
        }
        /// <summary>
        /// Gets or sets the PDF viewer page mode.
        /// </summary>
        public PdfViewerPageMode PageMode
        {
            get
            {
                // The cast keeps the numeric value, so a stored value with no named
                // PdfViewerPageMode member comes back unchanged rather than being rejected.
                return (PdfViewerPageMode)_viewerPreferences.GetPageModeValue();
            }
            set
            {
                // Relies on NativePageMode members having the same numeric values as
                // PdfViewerPageMode; a C# enum cast does no range check.
                _viewerPreferences.SetPageMode((PageMode)value);
            }
        }
        /// <summary>
        /// Gets or sets the PDF viewer page layout.
        /// </summary>
        public PdfViewerPageLayout PageLayout
        {
            get
            {
                // Converted by numeric value in the same way as PageMode.
                return (PdfViewerPageLayout)_viewerPreferences.GetPageLayoutValue();
            }
            set
            {
                // An undefined PdfViewerPageLayout value is passed on to the native setter as is.
                _viewerPreferences.SetPageLayout((NativePageLayout)value);
            }
        }
        /// <summary>
        /// The PDF viewer non full screen exit mode.
        /// </summary>
        public PdfViewerFullScreenExitMode NonFullScreenPageMode
        {
            get
            {
                // The property is named for a page mode but typed as PdfViewerFullScreenExitMode;
                // it converts to and from the native enum by numeric value, as PageMode does.
                return (PdfViewerFullScreenExitMode)_viewerPreferences.GetNonFullScreenPageModeValue();
            }
            set
            {
                _viewerPreferences.SetNonFullScreenPageMode((NativeFullScreenExitMode)value);
            }
        }
        #endregion
    }
}
