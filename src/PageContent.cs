/*
 * One page of a document as the engine keeps it: the owning engine, the public wrapper cached on
 * it, its index, the header and footer flags, the media size, the margins, the rotation in degrees
 * and the bytes of its content stream.
 */
using System.IO;

internal sealed class PageContent : ContentBase
{
	internal LocaleVariants _pdfDocument;

	internal object _pdfPage;

	internal int _pageIndex;

	internal bool _displayHeader = true;

	internal bool _displayFooter = true;

	internal AssetIndex Size;

	internal RectangleInset Margins = new RectangleInset();

	private int rotation;

	internal readonly MemoryStream Content = new MemoryStream();

	/// <summary>
	/// For a page read from a PDF: the reader holding its objects and its resource dictionary.
	/// </summary>
	internal XrefTableReader Source;

	internal object Resources;

	/// <summary>
	/// A page of the given size; a landscape orientation turns the size so that it is wider than
	/// tall, a portrait one so that it is at least as tall as wide.
	/// </summary>
	internal PageContent(LocaleVariants document, AssetIndex size, OrientationValue? orientation)
	{
		_pdfDocument = document;
		float w = size.GetWidth();
		float h = size.GetHeight();
		if (orientation.HasValue && (orientation.Value == OrientationValue.Landscape) != (w > h))
		{
			Size = new AssetIndex(h, w);
		}
		else
		{
			Size = size;
		}
	}

	/// <summary>
	/// Throws when the setting named <paramref name="name"/> can no longer be changed because the
	/// page's document is closed.
	/// </summary>
	internal void CheckModifiable(string name)
	{
		if (_pdfDocument != null && _pdfDocument.IsClosed())
		{
			throw new SelectPdf.Universal.PdfDocumentException(name + ": the document is closed.");
		}
	}

	internal RectangleInset PageMargins()
	{
		return Margins;
	}

	/// <summary>
	/// The area inside the margins, from the top-left corner of the page.
	/// </summary>
	internal Rect GetMargins()
	{
		return new Rect(Margins.GetLeft(), Margins.GetTop(), Size.GetWidth() - Margins.GetLeft() - Margins.GetRight(),
			Size.GetHeight() - Margins.GetTop() - Margins.GetBottom());
	}

	internal int GetRotation()
	{
		return rotation;
	}

	/// <summary>
	/// Stores the rotation in degrees, brought into 0..359 (for example -90 becomes 270).
	/// </summary>
	internal void SetRotation(int degrees)
	{
		rotation = ((degrees % 360) + 360) % 360;
	}

	/// <summary>
	/// The header and footer templates set for this page alone (PdfPage.CustomHeader/Footer).
	/// </summary>
	internal TemplateOptions _customHeaderTemplate;

	internal TemplateOptions _customFooterTemplate;

	private ViewHost page;

	/// <summary>
	/// The page object of this page: a page dictionary kept in step with the page's size and
	/// rotation; it is the canvas elements are drawn on.
	/// </summary>
	internal DocumentRenderer GetPage()
	{
		if (page == null)
		{
			page = new ViewHost();
			page.Page = this;
		}
		page.GetRoot()["MediaBox"] = new ValueList(new float[] { 0, 0, Size.GetWidth(), Size.GetHeight() });
		page.GetRoot()["Rotate"] = new NumericValue(rotation);
		return page;
	}

	internal DocumentRenderer GetPageObject()
	{
		return GetPage();
	}

	/// <summary>
	/// The page itself takes layout changes (orientation) while nothing is drawn on it.
	/// </summary>
	internal PageContent GetAlternateImpl()
	{
		return this;
	}

	/// <summary>
	/// Turns the page so that it is wider than tall (landscape) or at least as tall as wide.
	/// </summary>
	internal void SetPageOrientation(OrientationValue orientation)
	{
		float w = Size.GetWidth();
		float h = Size.GetHeight();
		if ((orientation == OrientationValue.Landscape) != (w > h) && w != h)
		{
			Size = new AssetIndex(h, w);
		}
	}
}
