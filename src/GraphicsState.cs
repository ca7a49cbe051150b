/*
 * Mutable drawing state for one canvas: a clip flag, line and dash settings, flatness, smoothness,
 * opacity and font. It also holds a per-renderer map of page contents, which starts empty. DataMatrixBarcode
 * is fixed at construction. The public page collection uses it as the document's page tree: it
 * counts, adds, inserts and removes the pages of the engine (DataMatrixBarcode).
 */
using System.Collections.Generic;
using SelectPdf;

internal sealed class GraphicsState
{
	/// <summary>
	/// <b>Initializes a new instance of the GraphicsState class.</b>
	/// </summary>
	internal GraphicsState(DocumentEngine canvas)
	{
		Canvas = canvas;
	}

	internal bool IsClipped;

	internal float LineWidth;

	internal float DashPhase;

	internal float MiterLimit;

	internal float Flatness;

	internal float Smoothness;

	internal float Opacity;

	internal OrientationValue Font;

	internal readonly DocumentEngine Canvas;

	private readonly Dictionary<DocumentRenderer, PageContent> pageContents = new Dictionary<DocumentRenderer, PageContent>();

	/// <summary>
	/// Seen from the public page collection, this is the document's page tree: the pages are the
	/// engine's (DataMatrixBarcode), in document order.
	/// </summary>
	internal int Count()
	{
		return Canvas.GetPageCount();
	}

	internal PageContent this[int index]
	{
		get { return Canvas.GetPage(index); }
	}

	/// <summary>
	/// Creates a page at the end; null size, margins or orientation take the document's defaults.
	/// </summary>
	internal PageContent AddPage(AssetIndex? size, RectangleInset margins, OrientationValue? orientation)
	{
		return Canvas.InsertPage(-1, size, margins, orientation);
	}

	internal PageContent AddPage(int index, AssetIndex? size, RectangleInset margins, OrientationValue? orientation)
	{
		return Canvas.InsertPage(index, size, margins, orientation);
	}

	/// <summary>
	/// Puts an existing page at the end (or at <paramref name="index"/>) of this document.
	/// </summary>
	internal void AddPage(PageContent page)
	{
		Canvas.InsertPage(-1, page);
	}

	internal void AddPage(int index, PageContent page)
	{
		Canvas.InsertPage(index, page);
	}

	internal void RemovePage(PageContent page)
	{
		Canvas.RemovePage(page);
	}

	/// <summary>
	/// The page tree's kids: the tree itself, counted by Size.
	/// </summary>
	internal GraphicsState GetChildElements()
	{
		return this;
	}

	internal int Size()
	{
		return Count();
	}
}
