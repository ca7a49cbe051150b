/*
 * The viewer preferences of a document: the six viewer flags of the ViewerPreferences dictionary,
 * the page mode and the page layout the document opens with, and the page mode used after full
 * screen. Everything starts at the viewer's own default (flags off, UseNone, SinglePage).
 */
using System.Text;

internal sealed class ViewerPreferenceSet
{
	private bool hideToolbar;

	private bool hideMenubar;

	private bool hideWindowUI;

	private bool fitWindow;

	private bool centerWindow;

	private bool displayDocTitle;

	private PageMode pageMode = PageMode.UseNone;

	private NativePageLayout pageLayout = NativePageLayout.SinglePage;

	private NativeFullScreenExitMode nonFullScreenPageMode = NativeFullScreenExitMode.UseNone;

	internal bool GetHideToolbar()
	{
		return hideToolbar;
	}

	internal void SetHideToolbar(bool value)
	{
		hideToolbar = value;
	}

	internal bool GetHideMenubar()
	{
		return hideMenubar;
	}

	internal void SetHideMenubar(bool value)
	{
		hideMenubar = value;
	}

	internal bool GetHideWindowUI()
	{
		return hideWindowUI;
	}

	internal void SetHideWindowUI(bool value)
	{
		hideWindowUI = value;
	}

	internal bool GetFitWindow()
	{
		return fitWindow;
	}

	internal void SetFitWindow(bool value)
	{
		fitWindow = value;
	}

	internal bool GetCenterWindow()
	{
		return centerWindow;
	}

	internal void SetCenterWindow(bool value)
	{
		centerWindow = value;
	}

	internal bool GetDisplayDocTitle()
	{
		return displayDocTitle;
	}

	internal void SetDisplayDocTitle(bool value)
	{
		displayDocTitle = value;
	}

	internal PageMode GetPageModeValue()
	{
		return pageMode;
	}

	internal void SetPageMode(PageMode value)
	{
		pageMode = value;
	}

	internal NativePageLayout GetPageLayoutValue()
	{
		return pageLayout;
	}

	internal void SetPageLayout(NativePageLayout value)
	{
		pageLayout = value;
	}

	internal NativeFullScreenExitMode GetNonFullScreenPageModeValue()
	{
		return nonFullScreenPageMode;
	}

	internal void SetNonFullScreenPageMode(NativeFullScreenExitMode value)
	{
		nonFullScreenPageMode = value;
	}

	/// <summary>
	/// The catalog entries for these preferences (each with a leading space): PageMode and
	/// PageLayout when they differ from the default, and a ViewerPreferences dictionary with the
	/// flags that are on and a non-default NonFullScreenPageMode. The enum member names are the
	/// PDF names.
	/// </summary>
	internal string ToCatalogEntries()
	{
		StringBuilder prefs = new StringBuilder();
		Flag(prefs, "HideToolbar", hideToolbar);
		Flag(prefs, "HideMenubar", hideMenubar);
		Flag(prefs, "HideWindowUI", hideWindowUI);
		Flag(prefs, "FitWindow", fitWindow);
		Flag(prefs, "CenterWindow", centerWindow);
		Flag(prefs, "DisplayDocTitle", displayDocTitle);
		if (nonFullScreenPageMode != NativeFullScreenExitMode.UseNone)
		{
			prefs.Append(" /NonFullScreenPageMode /").Append(nonFullScreenPageMode);
		}
		StringBuilder entries = new StringBuilder();
		if (pageMode != PageMode.UseNone)
		{
			entries.Append(" /PageMode /").Append(pageMode);
		}
		if (pageLayout != NativePageLayout.SinglePage)
		{
			entries.Append(" /PageLayout /").Append(pageLayout);
		}
		if (prefs.Length > 0)
		{
			entries.Append(" /ViewerPreferences <<").Append(prefs).Append(" >>");
		}
		return entries.ToString();
	}

	private static void Flag(StringBuilder prefs, string name, bool value)
	{
		if (value)
		{
			prefs.Append(" /").Append(name).Append(" true");
		}
	}
}
