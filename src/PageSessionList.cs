/*
 * The pages of a loaded document (LoadedPdfDocument.GetPages): a view over the document's list of page
 * sessions, in file order, with their count (GetCount), lookup by index and position of a page.
 */
using System.Collections.Generic;

/// <summary>
/// The pages of a loaded document.
/// </summary>
internal sealed class PageSessionList
{
	private readonly List<PageSession> pages;

	internal PageSessionList(List<PageSession> pages)
	{
		this.pages = pages;
	}

	/// <summary>
	/// The number of pages.
	/// </summary>
	internal int GetCount()
	{
		return pages.Count;
	}

	internal PageSession this[int index]
	{
		get
		{
			return pages[index];
		}
	}

	/// <summary>
	/// The position of the page, or -1 when it is not a page of this document.
	/// </summary>
	internal int IndexOf(DocumentRenderer page)
	{
		return pages.IndexOf(page as PageSession);
	}
}
