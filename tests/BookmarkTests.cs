/*
 * Tests of bookmarks through the public document: the saved outline tree (titles, nesting, sibling
 * links, counts, colour, style and each destination's view; a page of another document gives no
 * view), and the errors of the collection.
 */
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using SelectPdf.Universal;
using Xunit;

namespace Tests;

public class BookmarkTests
{
	/// <summary>
	/// Builds a two-level tree: Chapter holds Section, which holds Detail, and Start sits beside
	/// Chapter at the top. The saved text is matched with regexes, so these checks depend on each
	/// dictionary being written on one line in this key order.
	/// </summary>
	[Fact]
	public void BookmarksAreSavedAsAnOutlineTree()
	{
		PdfDocument document = new PdfDocument();
		document.AddPage();
		PdfPage page = document.AddPage();
		PdfBookmark chapter = document.AddBookmark("Chapter", new PdfDestination(page, 10, 20, PdfDestinationFitMode.EntirePageWidth));
		chapter.Color = new PdfColor(255, 0, 0);
		chapter.Style = PdfBookmarkStyle.Bold;
		document.AddBookmark("Section", new PdfDestination(page, 5, 0), chapter).ChildNodes.Add("Detail", new PdfDestination(page));
		document.Bookmarks.Add("Start", 0);
		string pdf = Encoding.Latin1.GetString(document.Save());
		Assert.Matches(@"/Type /Catalog [^\n]*/Outlines \d+ 0 R", pdf);
		Assert.Contains("/Type /Outlines", pdf);
		// The outline root counts only its two top-level items, Chapter and Start, because Section
		// and Detail sit under Chapter.
		Assert.Contains("/Count 2 >>", pdf);
		// Index 1 picks the second page object, and the trailing space after /Page keeps /Pages
		// out of the match.
		string page2 = Regex.Matches(pdf, @"(\d+) 0 obj\n<< /Type /Page ")[1].Groups[1].Value;
		// A y of 20 measured from the top gives 841.89 - 20 = 821.89. /Count -1 marks Chapter
		// closed with one child, red 255 becomes 1, and /F 2 is the bold flag.
		Assert.Matches(@"/Title \(Chapter\)[^\n]*/Next \d+ 0 R /First \d+ 0 R /Last \d+ 0 R /Count -1 /Dest \[" + page2 + @" 0 R /FitH 821.89\] /C \[1 0 0\] /F 2 >>", pdf);
		// A y of 0 gives the top edge, 841.89, and zoom 0 keeps the viewer's own zoom.
		Assert.Matches(@"/Title \(Section\)[^\n]*/Count -1 /Dest \[" + page2 + @" 0 R /XYZ 5 841.89 0\]", pdf);
		Assert.Matches(@"/Title \(Start\)[^\n]*/Prev \d+ 0 R /Dest \[", pdf);
		Assert.Contains("/Title (Detail)", pdf);
	}

	[Fact]
	public void EachFitModeGivesItsViewAndAPageOutsideTheDocumentNone()
	{
		PdfDocument document = new PdfDocument();
		PdfPage page = document.AddPage();
		foreach (PdfDestinationFitMode mode in Enum.GetValues<PdfDestinationFitMode>())
			document.AddBookmark(mode.ToString(), new PdfDestination(page, 30, 40, mode));
		PdfDocument other = new PdfDocument();
		document.AddBookmark("Elsewhere", new PdfDestination(other.AddPage()));
		byte[] pdf = document.Save();
		Dictionary<string, string> views = new Dictionary<string, string>();
		// Skip(1) drops the page reference so that only the view type and its numbers remain; a
		// destination that is not an array maps to null.
		foreach (JsonElement item in Qpdf.Json(pdf, "outlines", null).EnumerateArray())
			views[item.GetProperty("title").GetString()] = item.GetProperty("dest").ValueKind == JsonValueKind.Array
				? string.Join(" ", item.GetProperty("dest").EnumerateArray().Skip(1).Select(e => e.ToString())) : null;
		// A y of 40 from the top becomes 841.89 - 40 = 801.89 for the modes that take a top, and x
		// = 30 is used by those that take a left.
		Assert.Equal("/XYZ 30 801.89 0", views["None"]);
		Assert.Equal("/Fit", views["EntirePage"]);
		Assert.Equal("/FitH 801.89", views["EntirePageWidth"]);
		Assert.Equal("/FitV 30", views["EntirePageHeight"]);
		Assert.Equal("/FitB", views["BoundingBox"]);
		Assert.Equal("/FitBH 801.89", views["BoundingBoxWidth"]);
		Assert.Equal("/FitBV 30", views["BoundingBoxHeight"]);
		Assert.Null(views["Elsewhere"]);
	}

	[Fact]
	public void CollectionRejectsBadIndexesAndNullDestinations()
	{
		PdfDocument document = new PdfDocument();
		PdfPage page = document.AddPage();
		// With one page, index 1 is past the last page.
		Assert.Throws<ArgumentOutOfRangeException>(() => document.Bookmarks.Add("Missing", 1));
		Assert.Throws<ArgumentOutOfRangeException>(() => document.Bookmarks.Insert(1, "Late", new PdfDestination(page)));
		PdfBookmark bookmark = document.AddBookmark("Only", new PdfDestination(page));
		Assert.Throws<ArgumentNullException>(() => bookmark.Destination = null);
		document.Bookmarks.Remove(document.Bookmarks[0]);
		Assert.Equal(0, document.Bookmarks.Count);
		Assert.DoesNotContain("/Outlines", Encoding.Latin1.GetString(document.Save()));
	}
}
