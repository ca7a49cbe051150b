/*
 * Collects the display preferences a PDF viewer should apply when opening the document: hidden
 * toolbar, menu bar and window controls, window fitting and centring, title display, page mode,
 * page layout and the mode used after leaving full screen. Each property is a plain field with no
 * checks, and no setting depends on another. All flags default to false and both mode enums to
 * their zero value, while page layout alone starts as OneColumn.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// Specify how the viewer application should display the PDF document.
	/// </summary>
	public class HtmlToPdfViewerPreferences
	{
		/// <summary>
		/// False by default, like the other window flags, so the toolbar is hidden only when asked
		/// for.
		/// </summary>
		private bool hideToolbar;

		private bool hideMenuBar;

		private bool hideWindowUI;

		private bool fitWindow;

		private bool centerWindow;

		/// <summary>
		/// When true, the window title is meant to show the document title instead of the file
		/// name.
		/// </summary>
		private bool displayDocTitle;

		/// <summary>
		/// In the PDF standard this entry matters only when the page mode is full screen; here it
		/// is stored whatever PageMode holds.
		/// </summary>
		private PdfViewerFullScreenExitMode nonFullScreenPageMode;

		/// <summary>
		/// Starts at the zero value of PdfViewerPageMode, since no initializer is given.
		/// </summary>
		private PdfViewerPageMode pageMode;

		/// <summary>
		/// The one preference with a non-zero start value: a new instance asks for a single column
		/// layout even if PageLayout is never set.
		/// </summary>
		private PdfViewerPageLayout pageLayout = PdfViewerPageLayout.OneColumn;

		/// <summary>
		/// Set the default value for controlling user interface elements that are displayed in the document viewer window - if no value is set.
		/// </summary>
		public bool HideToolbar
		{
			get
			{
				return hideToolbar;
			}
			set
			{
				hideToolbar = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling user interface elements that are displayed in the document viewer window - if no value is set.
		/// </summary>
		public bool HideMenuBar
		{
			get
			{
				return hideMenuBar;
			}
			set
			{
				hideMenuBar = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling user interface elements that are displayed in the document viewer window - if no value is set.
		/// </summary>
		public bool HideWindowUI
		{
			get
			{
				return hideWindowUI;
			}
			set
			{
				hideWindowUI = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling user interface elements that are displayed in the document viewer window - if no value is set.
		/// </summary>
		public bool FitWindow
		{
			get
			{
				return fitWindow;
			}
			set
			{
				fitWindow = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling user interface elements that are displayed in the document viewer window - if no value is set.
		/// </summary>
		public bool CenterWindow
		{
			get
			{
				return centerWindow;
			}
			set
			{
				centerWindow = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling how the title of the document is displayed - if no value is set.
		/// </summary>
		public bool DisplayDocTitle
		{
			get
			{
				return displayDocTitle;
			}
			set
			{
				displayDocTitle = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling the appearance of the PDF document window when transitioning from full-screen mode - if no value is set.
		/// </summary>
		public PdfViewerFullScreenExitMode NonFullScreenPageMode
		{
			get
			{
				return nonFullScreenPageMode;
			}
			// Accepts any enum value, including values that are not defined, because the setter
			// does no checks.
			set
			{
				nonFullScreenPageMode = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling the initial page into which a document should be displayed and the state of a navigation panel - if no value is set (corresponding to OpenLevel property value).
		/// </summary>
		public PdfViewerPageMode PageMode
		{
			get
			{
				return pageMode;
			}
			set
			{
				pageMode = value;
			}
		}

		/// <summary>
		/// Set the default value for controlling the page layout on screen - if no value is set.
		/// </summary>
		public PdfViewerPageLayout PageLayout
		{
			get
			{
				return pageLayout;
			}
			// Setting this replaces the OneColumn default; no other preference changes with it.
			set
			{
				pageLayout = value;
			}
		}
	}
}
