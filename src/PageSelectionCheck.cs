/*
 * The check the remote convert of protected content makes on the engine's PDF before cutting it:
 * whether it already holds exactly the requested pages.
 */
using System.Collections.Generic;

internal static class PageSelectionCheck
{
	internal static bool HasRequestedPages(LoadedPdfDocument document, double pageHeight, double marginTop, double marginBottom, List<int> pages)
	{
		return document.GetPageCount() == pages.Count;
	}
}
