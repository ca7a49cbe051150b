/*
 * One page of a document as the engine keeps it: the owning engine, the public wrapper cached on
 * it, its index, the header and footer flags, the media size, the margins, the rotation in degrees
 * and the bytes of its content stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using SkiaSharp;

internal sealed class PageContent : ContentBase
{
	internal DocumentEngine _pdfDocument;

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
	internal PageContent(DocumentEngine document, AssetIndex size, OrientationValue? orientation)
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

	/// <summary>
	/// The fonts, images and opacity states the page's drawn content names, in resource order
	/// (F0, F1, ...; Im0, ...; GS0, ...).
	/// </summary>
	internal readonly List<FontBase> Fonts = new List<FontBase>();

	internal readonly List<PageImage> Images = new List<PageImage>();

	internal readonly List<float> Opacities = new List<float>();

	/// <summary>
	/// The pages read from other PDFs that the page's content shows as form XObjects (Fm0, ...):
	/// HTML sections converted by the engine.
	/// </summary>
	internal readonly List<PageContent> Forms = new List<PageContent>();

	/// <summary>
	/// The characters the page's content shows in each embedded TrueType font (written as a
	/// Type0 font with glyph ids): its widths and its ToUnicode map list them.
	/// </summary>
	internal readonly Dictionary<FontBase, SortedSet<char>> UsedChars = new Dictionary<FontBase, SortedSet<char>>();

	internal void AppendContent(string operators)
	{
		byte[] data = Encoding.ASCII.GetBytes(operators);
		Content.Write(data, 0, data.Length);
	}

	/// <summary>
	/// The resource name of the font; fonts of one name and kind share one resource.
	/// </summary>
	internal string AddFont(FontBase font)
	{
		int index = Fonts.FindIndex(f => f.GetName() == font.GetName() && f.GetType() == font.GetType());
		if (index < 0)
		{
			Fonts.Add(font);
			index = Fonts.Count - 1;
		}
		return "F" + index;
	}

	internal string AddOpacity(float alpha)
	{
		int index = Opacities.IndexOf(alpha);
		if (index < 0)
		{
			Opacities.Add(alpha);
			index = Opacities.Count - 1;
		}
		return "GS" + index;
	}

	/// <summary>
	/// Shows the image on the page: its resource name.
	/// </summary>
	internal string AddImage(PageImage image)
	{
		Images.Add(image);
		return "Im" + (Images.Count - 1);
	}

	/// <summary>
	/// The bitmap as an RGB image (and its alpha as a soft mask when it has one).
	/// </summary>
	internal static PageImage FromBitmap(SKBitmap bitmap)
	{
		PageImage image = new PageImage { Width = bitmap.Width, Height = bitmap.Height, Rgb = new byte[bitmap.Width * bitmap.Height * 3] };
		byte[] alpha = new byte[bitmap.Width * bitmap.Height];
		bool transparent = false;
		SKColor[] pixels = bitmap.Pixels;
		for (int n = 0; n < pixels.Length; n++)
		{
			SKColor c = pixels[n];
			image.Rgb[n * 3] = c.Red;
			image.Rgb[n * 3 + 1] = c.Green;
			image.Rgb[n * 3 + 2] = c.Blue;
			alpha[n] = c.Alpha;
			transparent |= c.Alpha != 255;
		}
		image.Alpha = transparent ? alpha : null;
		return image;
	}

	/// <summary>
	/// For a page read from a PDF: its object number there (0 when unknown) and its /Annots value,
	/// written out with the page so that its annotations and form widgets survive.
	/// </summary>
	internal long SourceNumber;

	internal object Annots;

	internal sealed class PageImage
	{
		internal int Width;

		internal int Height;

		internal byte[] Rgb;

		internal byte[] Alpha;

		/// <summary>
		/// A JPEG image kept as it is (written with /DCTDecode) and its number of colour
		/// components (1 gray, 3 RGB, 4 CMYK); Rgb and Alpha are then null.
		/// </summary>
		internal byte[] Dct;

		internal int Components;
	}
}
