/*
 * Wraps one node of a PDF outline tree and reads and writes its title, colour, style and
 * destination straight through the wrapped NodeLink held in nativeBookmark, so changes reach the node at
 * once and only the child collection is cached. Each bookmark keeps the two page sources it was
 * created with, a GeneratedPdfDocument and a LoadedPdfDocument, and passes both to its children so page lookups
 * work at every depth. Lookups try the GeneratedPdfDocument pages first and fall back to the LoadedPdfDocument
 * page list, both when turning a destination into a PdfPage and when building a destination from a
 * page index. The parent link is fixed at construction and is null for a root node.
 */
using System;

namespace SelectPdf.Universal
{
	/// <summary>
	/// Represents a bookmark in PDF document.
	/// </summary>
	public partial class PdfBookmark
	{
		private NodeLink nativeBookmark;

		private GeneratedPdfDocument nativePages;

		private LoadedPdfDocument nativePageList;

		private PdfBookmarksCollection childNodes;

		private readonly PdfBookmark parent;

		/// <summary>
		/// Rejects a null outline because every property goes through it; either page source may be
		/// null, but SetDestination then needs the other one.
		/// </summary>
		internal PdfBookmark(NodeLink outline, GeneratedPdfDocument document, LoadedPdfDocument sharedDocument, PdfBookmark parent)
		{
			if (outline == null)
			{
				throw new ArgumentNullException("outline");
			}
			SetNativeBookmark(outline);
			SetNativePages(document);
			SetNativePageList(sharedDocument);
			this.parent = parent;
		}

		internal NodeLink GetNativeBookmark()
		{
			return nativeBookmark;
		}

		private void SetNativeBookmark(NodeLink c)
		{
			nativeBookmark = c;
		}

		internal GeneratedPdfDocument GetNativePages()
		{
			return nativePages;
		}

		private void SetNativePages(GeneratedPdfDocument c)
		{
			nativePages = c;
		}

		internal LoadedPdfDocument GetNativePageList()
		{
			return nativePageList;
		}

		private void SetNativePageList(LoadedPdfDocument c)
		{
			nativePageList = c;
		}

		/// <summary>
		/// Returns or sets the bookmark text.
		/// </summary>
		public string Text
		{
			get
			{
				return GetNativeBookmark().GetTitle();
			}
			set
			{
				GetNativeBookmark().SetTitle(value);
			}
		}

		/// <summary>
		/// Returns or sets the color used to display the bookmark text. This value can also be empty if the color is not specified.
		/// </summary>
		public PdfColor Color
		{
			get
			{
				ColorValue color = GetNativeBookmark().GetColor();
				// An empty native colour maps to PdfColor.Empty rather than to some colour, so
				// callers can tell an unset colour from a set one.
				if (color.IsEmpty())
				{
					return PdfColor.Empty;
				}
				return new PdfColor(color.GetRed(), color.GetGreen(), color.GetBlue());
			}
			set
			{
				PdfColor pdfColor = value;
				// Null and empty values both clear the colour by storing the default ColorValue
				// instead of a red, green and blue triple.
				if (pdfColor == null || value.IsEmpty)
				{
					GetNativeBookmark().SetColor(default(ColorValue));
				}
				else
				{
					GetNativeBookmark().SetColor(new ColorValue(value.Red, value.Green, value.Blue));
				}
			}
		}

		/// <summary>
		/// Returns or sets the style used to display the bookmark.
		/// </summary>
		public PdfBookmarkStyle Style
		{
			get
			{
				// Casts between PdfBookmarkStyle and OutlineFontStyle by their underlying numbers, so
				// the two enums must keep matching values.
				return (PdfBookmarkStyle)GetNativeBookmark().GetStyle();
			}
			set
			{
				GetNativeBookmark().SetStyle((OutlineFontStyle)value);
			}
		}

		/// <summary>
		/// Returns or sets the destination used by the bookmark.
		/// </summary>
		public PdfDestination Destination
		{
			get
			{
				// A missing destination gives null, and the page inside a returned PdfDestination
				// can still be null when GetPage finds no match.
				if (GetNativeBookmark().GetDestination() == null)
				{
					return null;
				}
				return new PdfDestination(GetPage(GetNativeBookmark().GetDestination()), GetNativeBookmark().GetDestination());
			}
			set
			{
				// The destination cannot be cleared through this setter; otherwise the native
				// state taken from value replaces the current one.
				if (value == null)
				{
					throw new ArgumentNullException("Destination", "Destination can not be null.");
				}
				GetNativeBookmark().SetDestination(value.GetState());
			}
		}

		/// <summary>
		/// Returns the parent node for this bookmark. If this is a root node, null will be returned.
		/// </summary>
		public PdfBookmark Parent
		{
			get
			{
				return parent;
			}
		}

		/// <summary>
		/// Returns the collection of child nodes for this bookmark. If the collection is empty, this is a
		/// terminal node. 
		/// </summary>
		public PdfBookmarksCollection ChildNodes
		{
			get
			{
				// Built on first access and reused, so repeated reads return the same collection,
				// which is created with this bookmark as its parent.
				if (childNodes == null)
				{
					childNodes = new PdfBookmarksCollection(GetNativeBookmark(), GetNativePages(), GetNativePageList(), this);
				}
				return childNodes;
			}
		}

		/// <summary>
		/// Returns the X coordinate of the destination. This property is available only if the destination
		/// refers to a page of the document.
		/// </summary>
		public float X
		{
			get
			{
				// Without a destination both X and Y read as 0, which cannot be told apart from a
				// real point at the origin.
				if (GetNativeBookmark().GetDestination() == null)
				{
					return 0f;
				}
				return GetNativeBookmark().GetDestination().GetLocation().GetX();
			}
		}

		/// <summary>
		/// Returns the Y coordinate of the destination. This property is available only if the destination
		/// refers to a page of the document.
		/// </summary>
		public float Y
		{
			get
			{
				if (GetNativeBookmark().GetDestination() == null)
				{
					return 0f;
				}
				return GetNativeBookmark().GetDestination().GetLocation().GetY();
			}
		}

		/// <summary>
		/// Sets the location of the destination. This method is available only if the destination refers to
		/// a page of the document.
		/// </summary>
		/// <param name="x">The X coordinate of the destination.</param>
		/// <param name="y">The Y coordinate of the destination.</param>
		public void SetLocation(float x, float y)
		{
			// Without a destination the call does nothing and raises no error, so a destination
			// has to be set first with SetDestination.
			if (GetNativeBookmark().GetDestination() != null)
			{
				GetNativeBookmark().GetDestination().SetLocation(new FloatPoint(x, y));
			}
		}

		/// <summary>
		/// Sets the bookmark destination (document view). This method is available only if the destination refers to
		/// a page of the document.
		/// </summary>
		/// <param name="pageIndex">The index of the destination page. Page index is zero based.</param>
		/// <param name="x">The X coordinate of the destination.</param>
		/// <param name="y">The Y coordinate of the destination.</param>
		public void SetDestination(int pageIndex, float x, float y)
		{
			// The GeneratedPdfDocument pages are used when present and the LoadedPdfDocument list only when
			// they are null; if both are null an InvalidOperationException is thrown. The index is
			// checked against the chosen source: with 5 pages, 0 to 4 pass and 5 throws.
			DocumentRenderer page;
			if (GetNativePages() != null)
			{
				if (pageIndex < 0 || pageIndex >= GetNativePages().GetPages().GetCount())
				{
					throw new ArgumentOutOfRangeException("Invalid page index.");
				}
				page = GetNativePages().GetPages()[pageIndex];
			}
			else
			{
				if (GetNativePageList() == null)
				{
					throw new InvalidOperationException("Invalid document.");
				}
				if (pageIndex < 0 || pageIndex >= GetNativePageList().GetPages().GetCount())
				{
					throw new ArgumentOutOfRangeException("Invalid page index.");
				}
				page = GetNativePageList().GetPages()[pageIndex];
			}
			// A new PageLayoutBuilder replaces the earlier destination object as a whole, so only
			// the given page and location make up the result.
			PageLayoutBuilder destination = new PageLayoutBuilder(page);
			destination.SetLocation(new FloatPoint(x, y));
			GetNativeBookmark().SetDestination(destination);
		}

		/// <summary>
		/// Returns null when the destination or its page is null, or when the page matches nothing.
		/// In the GeneratedPdfDocument pages only a page that is a ViewHost is searched, through IndexOf,
		/// and is then cast to DocumentRenderer; the position found becomes the PdfPage index.
		/// </summary>
		private PdfPage GetPage(PageLayoutBuilder c)
		{
			if (c == null || c.GetPage() == null)
			{
				return null;
			}
			if (GetNativePages() != null)
			{
				ViewHost view = c.GetPage() as ViewHost;
				if (view != null)
				{
					int num = GetNativePages().GetPages().IndexOf(view);
					if (num >= 0)
					{
						return new PdfPage(view, num);
					}
				}
			}
			// Reached when there are no GeneratedPdfDocument pages or no match was found there. The
			// LoadedPdfDocument list is compared by reference, so an equal but distinct page object
			// does not match.
			if (GetNativePageList() != null)
			{
				for (int i = 0; i < GetNativePageList().GetPages().GetCount(); i++)
				{
					if (GetNativePageList().GetPages()[i] == c.GetPage())
					{
						return new PdfPage(GetNativePageList().GetPages()[i], i);
					}
				}
			}
			return null;
		}
	}
}
