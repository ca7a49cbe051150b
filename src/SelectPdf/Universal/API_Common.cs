/*
 * Wraps native outline, page and color objects behind public types for building PDF documents.
 * PdfBookmarksCollection holds one native list of outline entries. Every count, lookup, insertion
 * and removal goes through that list, and each read returns a new PdfBookmark wrapper around the
 * native entry. Page-targeted bookmarks resolve the page index against whichever outline root the
 * collection was built with, before any entry is created. PdfCanvas leaves element processing and
 * adding to subclasses but shares rendering, canvas size and text measuring; PdfColor keeps one
 * native color value behind RGB, gray and CMYK properties; PdfCustomPageSize stores a width and
 * height in points, with common paper sizes as ready-made instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SelectPdf.Universal.Drawing;

namespace SelectPdf.Universal
{
	/// <summary>
	/// Bookmarks collection.
	/// </summary>
	public class PdfBookmarksCollection : IEnumerable<PdfBookmark>
	{
		/// <summary>
		/// Assigned only by the document constructor, so collections built from a native entry list
		/// return null from Document.
		/// </summary>
		readonly PdfDocument _document;
		/// <summary>
		/// The native entry list that Count, the indexer, Add, Insert, the removals and enumeration
		/// all read and change.
		/// </summary>
		readonly NativeBookmarkCollection _children;
		/// <summary>
		/// Only one of _outlines and _rootOutline is set by the document constructor;
		/// GetPageFromIndex checks _outlines first and uses whichever is non-null to find target
		/// pages.
		/// </summary>
		readonly GeneratedPdfDocument _outlines;
		readonly LoadedPdfDocument _rootOutline;
		/// <summary>
		/// Handed to every PdfBookmark created by the indexer, Add and Insert.
		/// </summary>
		readonly PdfBookmark _parent;

		/// <summary>
		/// Builds the top-level collection of a document; the document.impl.IsOutputDocumentInUse() test decides
		/// which outline root is fetched and where the entry list comes from.
		/// </summary>
		internal PdfBookmarksCollection(PdfDocument document)
		{
			if (document == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293813));

			_document = document;

			if (document.impl.IsOutputDocumentInUse())
			{
				_rootOutline = document.impl.GetOutputDocument();
				_children = _rootOutline.GetOutlines();
			}
			else
			{
				_outlines = document.impl.GetUpdatedContentDocument();
				_children = _outlines.GetOutlines();
			}
		}

		/// <summary>
		/// Builds a collection over an existing entry list; only children is checked, so page-index
		/// Add and Insert later throw InvalidOperationException if both outlines and rootOutline
		/// are null.
		/// </summary>
		internal PdfBookmarksCollection(
			NodeLink children,
			GeneratedPdfDocument outlines,
			LoadedPdfDocument rootOutline,
			PdfBookmark parent)
		{
			if (children == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293772));

			_outlines = outlines;
			_rootOutline = rootOutline;
			_parent = parent;
			_children = children;
		}

		/// <summary>
		/// The document.
		/// </summary>
		public PdfDocument Document
		{
			get
			{
				return _document;
			}
		}

		/// <summary>
		/// The number of bookmarks.
		/// </summary>
		public int Count
		{
			get
			{
				return _children.GetCount();
			}
		}

		/// <summary>
		/// Get a bookmark at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		public PdfBookmark this[int index]
		{
			get
			{
				// Valid indexes run from 0 to Count - 1; with 3 entries, index 3 throws.
				if (index < 0 || index >= this.Count)
					throw new ArgumentOutOfRangeException(StringResources.sfz(-1029293791));

				// A new wrapper is built on every read, so two reads of the same index give
				// different PdfBookmark objects over the same native entry; Remove therefore
				// compares native entries, not wrappers.
				return new PdfBookmark(_children[index], _outlines, _rootOutline, _parent);
			}
		}

		/// <summary>
		/// Create a bookmark with the specified destination.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="destination">The destination</param>
		public PdfBookmark Add(string text, PdfDestination destination)
		{
			if (text == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293782));

			if (destination == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293737));

			// Creates the native entry through the title-only overload, where Insert passes a
			// position as well.
			var curr = _children.Add(text);
			// The destination's state becomes the target of the new entry.
			curr.SetDestination(destination.GetState());
			var b = new PdfBookmark(curr, _outlines, _rootOutline, _parent);

			return b;
		}

		/// <summary>
		/// Create a bookmark to the specified pageIndex.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="pageIndex">The page index where it points to.</param>
		public PdfBookmark Add(string text, int pageIndex)
		{
			return Add(text, pageIndex, 0, 0);
		}

		/// <summary>
		/// Create a bookmark to the specified pageIndex.
		/// Coordinates are relative to the specified page.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="pageIndex">The page index where it points to.</param>
		/// <param name="x">The x coordinate</param>
		/// <param name="y">The y coordinate.</param>
		public PdfBookmark Add(string text, int pageIndex, float x, float y)
		{
			if (text == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293760));

			// The page is resolved before the entry is created, so a bad page index throws while
			// the collection is still unchanged.
			DocumentRenderer page = this.GetPageFromIndex(pageIndex);
			var curr = _children.Add(text);
			// The target combines the resolved page with the point (x, y); the two-argument Add
			// and Insert pass 0, 0.
			var target = new PageLayoutBuilder(page);
			target.SetLocation(new FloatPoint(x, y));
			curr.SetDestination(target);
			return new PdfBookmark(curr, _outlines, _rootOutline, _parent);
		}

		/// <summary>
		/// Inserts a bookmark at the specified index with the specified destination.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="text">The text.</param>
		/// <param name="destination">The destination.</param>
		public PdfBookmark Insert(int index, string text, PdfDestination destination)
		{
			if (text == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293747));

			if (destination == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293706));

			// Index may equal the count, which places the entry after the last one: with 2
			// entries, 0 to 2 are accepted and 3 throws.
			if (index < 0 || index > _children.GetCount())
				throw new ArgumentOutOfRangeException(StringResources.sfz(-1029293725));

			NodeLink obj = _children.Insert(index, text);
			obj.SetDestination(destination.GetState());

			return new PdfBookmark(obj, _outlines, _rootOutline, _parent);
		}

		/// <summary>
		/// Inserts a bookmark at the specified index with the specified targeted page.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="text">The text.</param>
		/// <param name="pageIndex">The page index.</param>
		public PdfBookmark Insert(int index, string text, int pageIndex)
		{
			return Insert(index, text, pageIndex, 0, 0);
		}

		/// <summary>
		/// Inserts a bookmark at the specified index with the specified targeted page.
		/// Coordinates are relative to the specified page.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="text">The text.</param>
		/// <param name="pageIndex">The page index.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public PdfBookmark Insert(int index, string text, int pageIndex, float x, float y)
		{
			if (text == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293716));

			// Both the position check and the page lookup run before the entry is created, so
			// either failure leaves the collection unchanged.
			if (index < 0 || index > _children.GetCount())
				throw new ArgumentOutOfRangeException(StringResources.sfz(-1029293927));

			DocumentRenderer page = this.GetPageFromIndex(pageIndex);
			var obj = _children.Insert(index, text);
			var target = new PageLayoutBuilder(page);
			target.SetLocation(new FloatPoint(x, y));
			obj.SetDestination(target);

			return new PdfBookmark(obj, _outlines, _rootOutline, _parent);
		}

		/// <summary>
		/// Removes the specified bookmark from the collection.
		/// </summary>
		/// <param name="bookmark">The bookmark.</param>
		public void Remove(PdfBookmark bookmark)
		{
			if (bookmark == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293950));

			// Compares native entries by reference and removes only the first match; a bookmark
			// that is not in this collection is ignored without an exception.
			for (int i = 0; i < _children.GetCount(); i++)
			{
				// Both sides are cast to object so the test is reference identity, whatever
				// equality the native type defines.
				if (_children[i] == bookmark.GetNativeBookmark())
				{
					_children.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Removes the bookmark at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index.</param>
		public void RemoveAt(int index)
		{
			// Unlike Insert, index must be strictly below the count, since it has to name an
			// existing entry.
			if (index < 0 || index >= _children.GetCount())
				throw new ArgumentOutOfRangeException(StringResources.sfz(-1029293937));

			_children.RemoveAt(index);
		}

		/// <summary>
		/// Removes the bookmark with the specified title from the collection.
		/// </summary>
		/// <param name="text">The bookmark title.</param>
		public void Remove(string text)
		{
			if (text == null)
				throw new ArgumentNullException(StringResources.sfz(-1029293896));

			// Removal by title, including what happens for a missing or repeated title, is left to
			// Remove.
			_children.Remove(text);
		}

		/// <summary>
		/// Removes all bookmarks.
		/// </summary>
		public void Clear()
		{
			// Always removes index 0 and re-reads the count, so the loop ends when the list is
			// empty; an already empty list does nothing.
			while (_children.GetCount() > 0)
			{
				_children.RemoveAt(0);
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		public IEnumerator<PdfBookmark> GetEnumerator()
		{
			// Yields lazily and re-reads the count on every step, so entries added or removed
			// while enumerating change what the loop sees.
			for (int i = 0; i < _children.GetCount(); i++)
			{
				PdfBookmark b = new PdfBookmark(_children[i], _outlines, _rootOutline, _parent);
				yield return b;
			}
		}

		/// <summary>
		/// The non-generic enumerator returns the generic one, so both give the same sequence.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Returns the page that a new bookmark targets, taking the page count from the same root
		/// it indexes into.
		/// </summary>
		private DocumentRenderer GetPageFromIndex(int pageIndex)
		{
			if (_outlines != null)
			{
				// Accepts 0 to count - 1: with 5 pages, pageIndex 5 or -1 throws, and the message
				// contains the page count.
				if (pageIndex < 0 || pageIndex >= _outlines.GetPages().GetCount())
				{
					throw new ArgumentOutOfRangeException(StringResources.sfz(-1029293915),
						StringResources.sfz(-1029293906) + _outlines.GetPages().GetCount().ToString() +
						StringResources.sfz(-1029293844));
				}

				return _outlines.GetPages()[pageIndex];
			}
			else if (_rootOutline != null)
			{
				if (pageIndex < 0 || pageIndex >= _rootOutline.GetPages().GetCount())
				{
					throw new ArgumentOutOfRangeException(StringResources.sfz(-1029294052),
						StringResources.sfz(-1029293906) + _rootOutline.GetPages().GetCount().ToString() +
						StringResources.sfz(-1029293844));
				}

				return _rootOutline.GetPages()[pageIndex];
			}
			// Reached only when neither outline root was given, which only the entry-list
			// constructor allows.
			throw new InvalidOperationException(StringResources.sfz(-1029294071));
		}
	}

	/// <summary>
	/// Abstract class that represents the drawing canvas on a PDF page.
	/// </summary>
	public abstract partial class PdfCanvas
	{
		/// <summary>
		/// Each concrete canvas decides how a page element is processed.
		/// </summary>
		internal abstract void ProcessElement(PdfPageElement element);

		/// <summary>
		/// Adds the element asynchronously in PDF page.
		/// </summary>
		/// <param name="element">The element.</param>
		public Task<PdfRenderingResult> AddAsync(PdfPageElement element)
		{
			// Passes CancellationToken.None, so this overload cannot be cancelled.
			return AddAsync(element, CancellationToken.None);
		}

		/// <summary>
		/// Adds the element in PDF page.
		/// </summary>
		/// <param name="element">The element.</param>
		public abstract PdfRenderingResult Add(PdfPageElement element);

		/// <summary>
		/// Shared rendering path for subclasses; the document step PrepareToDraw runs before the element
		/// renders and is skipped when there is no document.
		/// </summary>
		internal PdfRenderingResult RenderElement(PdfPageElement element)
		{
			var document = CanvasDocument;
			if (document != null)
				document.impl.PrepareToDraw();

			// The canvas is handed to the element, which draws itself onto it.
			return element.Render(Canvas);
		}

		/// <summary>
		/// The size of the canvas.
		/// </summary>
		public virtual RectangleF ClientRectangle
		{
			get
			{
				// A canvas with no underlying page reports RectangleF.Empty rather than throwing.
				IPdfCanvas page = this.Canvas;
				if (page == null)
					return RectangleF.Empty;

				// The rectangle always starts at 0, 0; only its width and height come from the
				// page size.
				float x = 0, y = 0;
				AssetIndex trSize = page.GetSize();
				float width = trSize.GetWidth();
				AssetIndex brSize = page.GetSize();
				float height = brSize.GetHeight();
				return new RectangleF(x, y, width, height);
			}
		}

		/// <summary>
		/// Measures the specified string when drawn with a specific font.
		/// </summary>
		/// <param name="text">The string to measure.</param>
		/// <param name="font">The font.</param>
		public SizeF MeasureString(string text, PdfFont font)
		{
			// A missing font throws PdfDocumentException, not ArgumentNullException.
			if (font == null)
				throw new PdfDocumentException(StringResources.sfz(-1029293981));

			// Null text is measured as an empty string, so the result depends only on the font for
			// that case.
			AssetIndex size = font.GetFontObject().GetTextSize(text ?? string.Empty, PdfFont.GetFontInfo());
			return new SizeF(size.GetWidth(), size.GetHeight());
		}
	}

	/// <summary>
	/// Represents a color.
	/// </summary>
	public class PdfColor
	{
		/// <summary>
		/// The single store behind every component property and both conversions; the model in use
		/// depends on which constructor filled it.
		/// </summary>
		internal ColorValue nativeColor;

		#region Constructor

		/// <summary>
		/// Initializes a new PdfColor instance using red, green and blue color intensity values (RGB).
		/// </summary>
		/// <param name="red">Red component.</param>
		/// <param name="green">Green component.</param>
		/// <param name="blue">Blue component.</param>
		public PdfColor(byte red, byte green, byte blue)
		{
			this.nativeColor = new ColorValue(red, green, blue);
		}

		/// <summary>
		/// Initializes a new PdfColor instance using a float gray color value (for grayscale).
		/// </summary>
		/// <param name="gray">Gray component.</param>
		public PdfColor(float gray)
		{
			this.nativeColor = new ColorValue(gray);
		}

		/// <summary>
		/// Initializes a new PdfColor instance using float cyan, float magenta, float yellow and float key values (for CMYK).
		/// </summary>
		/// <param name="cyan">Cyan component.</param>
		/// <param name="magenta">Magenta component.</param>
		/// <param name="yellow">Yellow component.</param>
		/// <param name="key">Key component.</param>
		public PdfColor(float cyan, float magenta, float yellow, float key)
		{
			this.nativeColor = new ColorValue(cyan, magenta, yellow, key);
		}

		/// <summary>
		/// Initializes a new PdfColor instance using a Color.
		/// </summary>
		/// <param name="color">Color.</param>
		public PdfColor(Color color)
		{
			// An empty Color maps to the same native value as PdfColor.Empty, so IsEmpty stays
			// true after conversion.
			this.nativeColor = color.IsEmpty ? ColorValue.CreateEmpty() : new ColorValue(color.R, color.G, color.B);
		}

		/// <summary>
		/// Private, used only to build the shared empty instance.
		/// </summary>
		PdfColor()
		{
			this.nativeColor = ColorValue.CreateEmpty();
		}

		#endregion

		/// <summary>
		/// Created once; Empty returns this same instance on every call.
		/// </summary>
		static readonly PdfColor _empty = new PdfColor();

		#region Properties

		/// <summary>
		/// Red component.
		/// </summary>
		public byte Red
		{
			get
			{
				return this.nativeColor.GetRed();
			}
			set
			{
				this.nativeColor.SetRed(value);
			}
		}
		/// <summary>
		/// Green component.
		/// </summary>
		public byte Green
		{
			get
			{
				return this.nativeColor.GetGreen();
			}
			set
			{
				this.nativeColor.SetGreen(value);
			}
		}
		/// <summary>
		/// Blue component.
		/// </summary>
		public byte Blue
		{
			get
			{
				return this.nativeColor.GetBlue();
			}
			set
			{
				this.nativeColor.SetBlue(value);
			}
		}

		/// <summary>
		/// Gray component.
		/// </summary>
		public float Gray
		{
			get
			{
				return this.nativeColor.GetGray();
			}
			set
			{
				this.nativeColor.SetGray(value);
			}
		}

		/// <summary>
		/// Cyan component.
		/// </summary>
		public float Cyan
		{
			get
			{
				return this.nativeColor.GetCyan();
			}
			set
			{
				this.nativeColor.SetCyan(value);
			}
		}
		/// <summary>
		/// Magenta component.
		/// </summary>
		public float Magenta
		{
			get
			{
				return this.nativeColor.GetMagenta();
			}
			set
			{
				this.nativeColor.SetMagenta(value);
			}
		}
		/// <summary>
		/// Yellow component.
		/// </summary>
		public float Yellow
		{
			get
			{
				return this.nativeColor.GetYellow();
			}
			set
			{
				this.nativeColor.SetYellow(value);
			}
		}
		/// <summary>
		/// Key component.
		/// </summary>
		public float Key
		{
			get
			{
				return this.nativeColor.GetBlack();
			}
			set
			{
				this.nativeColor.SetBlack(value);
			}
		}
		/// <summary>
		/// Represents a color that is empty.
		/// </summary>
		public static PdfColor Empty
		{
			get
			{
				return _empty;
			}
		}

		/// <summary>
		/// Specifies whether this color is the empty color.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// Read from the native value, so a color made from an empty Color reports true as
				// well.
				return this.nativeColor.IsEmpty();
			}
		}
		#endregion

		#region Other Operators

		/// <summary>
		/// Specifies the convert from Color to PdfColor.
		/// </summary>
		public static implicit operator PdfColor(Color color)
		{
			return new PdfColor(color);
		}

		/// <summary>
		/// Specifies the convert from PdfColor to Color.
		/// </summary>
		public static implicit operator Color(PdfColor color)
		{
			// Null and empty both map to Color.Empty; any other color keeps only its red, green
			// and blue components.
			if (color == null || color.IsEmpty)
				return Color.Empty;

			return Color.FromArgb(color.Red, color.Green, color.Blue);
		}

		#endregion

		/// <summary>
		/// Gives internal callers the stored native value.
		/// </summary>
		internal ColorValue GetNativeColor()
		{
			return nativeColor;
		}
	}

}
