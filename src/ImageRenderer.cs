/*
 * Draws the sections of headers and footers on a page: a text section as text operators in the
 * page's content stream (wrapped to its box, aligned, in its font and colours, with
 * {page_number} and {total_pages} filled in), an image section as an image XObject scaled into its
 * box. The font and image go into the page's resources; the engine writes them with the page.
 * Box positions are in points from the page's top-left corner.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using SkiaSharp;

internal static class ImageRenderer
{
	/// <summary>
	/// Draws the element's text at its box moved by (x, y). Nothing is drawn when measuring or
	/// when the canvas is not a page of the engine.
	/// </summary>
	internal static void DrawText(IPdfCanvas canvas, ITextElement element, float x, float y, bool measure)
	{
		PageContent page = PageOf(canvas);
		FontBase font = element.GetFont(element is SelectPdf.Universal.PdfTextSection && ((SelectPdf.Universal.PdfTextSection)element).EmbedFont);
		if (measure || page == null || font == null || string.IsNullOrEmpty(element.GetText()))
		{
			return;
		}
		LayoutData layout = element.GetLayout();
		string text = element.GetText()
			.Replace("{page_number}", (page._pageIndex + 1 + element.GetPageNumber()).ToString(CultureInfo.InvariantCulture))
			.Replace("{total_pages}", (page._pdfDocument.GetPageCount() + element.GetTotalPages()).ToString(CultureInfo.InvariantCulture));
		float left = x + element.GetX(), top = y + element.GetY(), width = element.GetWidth(), height = element.GetHeight();
		List<string> lines = Wrap(text, font, layout, width);
		float lineHeight = layout.Leading > 0 ? layout.Leading : font.GetLineHeight();
		float textHeight = lineHeight * lines.Count;
		float start = layout.Vertical == VerticalAlignment.Middle ? (height - textHeight) / 2 : layout.Vertical == VerticalAlignment.Bottom ? height - textHeight : 0;
		float pageHeight = page.Size.GetHeight();

		StringBuilder ops = new StringBuilder("q\n");
		ops.Append(Opacity(page, element.GetTransparency()));
		// colours are written in the document's colour space (RGB unless a conversion sets it)
		ColorSpace space = page._pdfDocument.ContentDocument().GetColorSpace();
		ColorValue? back = element.GetBackColor();
		if (back.HasValue && width > 0 && height > 0)
		{
			ops.Append(back.Value.GetColorOperator(space, false)).Append(' ').Append(Numbers(left, pageHeight - top - height, width, height)).Append(" re f\n");
		}
		string resource = page.AddFont(font);
		FontMetrics glyphs = GlyphIds(page, resource);
		ops.Append("BT\n/").Append(resource).Append(' ').Append(Number(font.GetSize())).Append(" Tf\n");
		ops.Append(element.GetForeColor().GetColorOperator(space, false)).Append('\n');
		ops.Append(Number(layout.CharacterSpacing)).Append(" Tc ").Append(Number(layout.WordSpacing)).Append(" Tw\n");
		if (element.GetTextRise() > 0)
		{
			ops.Append(Number(element.GetTextRise())).Append(" Ts\n");
		}
		float baseline = top + start + font.GetAscent() * font.GetSize() / 1000f;
		foreach (string line in lines)
		{
			float lineWidth = font.GetTextWidth(line, layout);
			float offset = layout.Horizontal == TextAlignment.Center ? (width - lineWidth) / 2 : (layout.Horizontal == TextAlignment.Right) != layout.RightToLeft ? width - lineWidth : 0;
			ops.Append("1 0 0 1 ").Append(Numbers(left + Math.Max(0, width > 0 ? offset : 0), pageHeight - baseline)).Append(" Tm ").Append(glyphs != null ? Glyphs(page, resource, glyphs, line) : font is LabelBlock ? Ucs2(line) : "(" + Escape(line) + ")").Append(" Tj\n");
			baseline += lineHeight;
		}
		ops.Append("ET\nQ\n");
		page.AppendContent(ops.ToString());
	}

	/// <summary>
	/// Draws the image at its box moved horizontally by x; a box without width or height takes
	/// the image's size at 96 dpi (keeping its proportions when one side is given).
	/// </summary>
	internal static void RenderFromImage(IPdfCanvas canvas, Stream image, float left, float top, float width, float height, float x, int transparency, PdfExportOptions options)
	{
		PageContent page = PageOf(canvas);
		if (page == null || image == null)
		{
			return;
		}
		PageContent.PageImage picture = Picture(page._pdfDocument, image);
		string name = page.AddImage(picture);
		int pixelsWide = picture.Width, pixelsHigh = picture.Height;
		float natural = 72f / 96f;
		if (width <= 0 && height <= 0)
		{
			width = pixelsWide * natural;
			height = pixelsHigh * natural;
		}
		else if (width <= 0)
		{
			width = height * pixelsWide / pixelsHigh;
		}
		else if (height <= 0)
		{
			height = width * pixelsHigh / pixelsWide;
		}
		page.AppendContent("q\n" + Opacity(page, transparency) + Numbers(width, 0, 0, height, x + left, page.Size.GetHeight() - top - height) + " cm /" + name + " Do\nQ\n");
	}

	/// <summary>
	/// The picture of an image section's stream: a JPEG image is kept as it is (DCT), other formats
	/// are decoded. The document keeps it, so that the pages it is drawn on share one decoding.
	/// </summary>
	private static PageContent.PageImage Picture(DocumentEngine document, Stream image)
	{
		PageContent.PageImage picture;
		if (document.SectionImages.TryGetValue(image, out picture))
		{
			return picture;
		}
		image.Position = 0;
		MemoryStream copy = new MemoryStream();
		image.CopyTo(copy);
		byte[] data = copy.ToArray();
		picture = Jpeg(data);
		if (picture == null)
		{
			using (SKBitmap bitmap = SKBitmap.Decode(data))
			{
				if (bitmap == null)
				{
					throw new SelectPdf.Universal.PdfDocumentException("The image of the image section cannot be decoded.");
				}
				picture = PageContent.FromBitmap(bitmap);
			}
		}
		document.SectionImages[image] = picture;
		return picture;
	}

	/// <summary>
	/// A JPEG image as it is, with the size and components of its frame header (SOF0-SOF15 but
	/// DHT, JPG and DAC); null for data that is not a JPEG, or a JPEG without a frame header.
	/// </summary>
	private static PageContent.PageImage Jpeg(byte[] data)
	{
		if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
		{
			return null;
		}
		for (int i = 2; i + 9 < data.Length && data[i] == 0xFF;)
		{
			int marker = data[i + 1];
			if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
			{
				return new PageContent.PageImage { Height = data[i + 5] << 8 | data[i + 6], Width = data[i + 7] << 8 | data[i + 8], Components = data[i + 9], Dct = data };
			}
			i += 2 + (data[i + 2] << 8 | data[i + 3]);
		}
		return null;
	}

	private static PageContent PageOf(IPdfCanvas canvas)
	{
		ViewHost view = canvas as ViewHost;
		return view == null ? null : view.Page;
	}

	/// <summary>
	/// The text split at line breaks and, in a box with a width, at the last space that fits.
	/// </summary>
	private static List<string> Wrap(string text, FontBase font, LayoutData layout, float width)
	{
		List<string> lines = new List<string>();
		foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
		{
			string rest = paragraph;
			while (width > 0 && rest.Length > 0 && font.GetTextWidth(rest, layout) > width)
			{
				int cut = rest.Length;
				while (cut > 1 && font.GetTextWidth(rest.Substring(0, cut), layout) > width)
				{
					cut--;
				}
				int space = rest.LastIndexOf(' ', cut - 1);
				if (space > 0)
				{
					cut = space;
				}
				lines.Add(rest.Substring(0, cut));
				rest = rest.Substring(cut).TrimStart(' ');
			}
			lines.Add(rest);
		}
		return lines;
	}

	/// <summary>
	/// The metrics of the page's font <paramref name="resource"/> when it is an embedded TrueType
	/// font, whose text is shown by glyph ids (Identity-H); null for a font shown in WinAnsi.
	/// </summary>
	private static FontMetrics GlyphIds(PageContent page, string resource)
	{
		EmbeddedFont font = page.Fonts[int.Parse(resource.Substring(1), CultureInfo.InvariantCulture)] as EmbeddedFont;
		return font == null || font.GetDescriptor() == null || font.GetFontProgram() == null ? null : font.GetMetrics();
	}

	/// <summary>
	/// The text as a hex string of two-byte glyph ids; its characters are kept as the ones the font
	/// shows on the page.
	/// </summary>
	private static string Glyphs(PageContent page, string resource, FontMetrics metrics, string text)
	{
		FontBase font = page.Fonts[int.Parse(resource.Substring(1), CultureInfo.InvariantCulture)];
		SortedSet<char> used;
		if (!page.UsedChars.TryGetValue(font, out used))
		{
			page.UsedChars[font] = used = new SortedSet<char>();
		}
		StringBuilder hex = new StringBuilder("<");
		foreach (char c in text)
		{
			used.Add(c);
			hex.Append(metrics.GetGlyph(c).ToString("X4", CultureInfo.InvariantCulture));
		}
		return hex.Append('>').ToString();
	}

	/// <summary>
	/// The text as a hex string of its UTF-16 code units, as the Unicode CMaps of the standard CJK
	/// fonts read it.
	/// </summary>
	private static string Ucs2(string text)
	{
		StringBuilder hex = new StringBuilder("<");
		foreach (char c in text)
		{
			hex.Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
		}
		return hex.Append('>').ToString();
	}

	private static string Opacity(PageContent page, int transparency)
	{
		return transparency >= 100 ? "" : "/" + page.AddOpacity(Math.Max(0, transparency) / 100f) + " gs\n";
	}

	internal static string Rgb(ColorValue color)
	{
		return Numbers(color.GetRed() / 255f, color.GetGreen() / 255f, color.GetBlue() / 255f);
	}

	private static string Number(float value)
	{
		return WriterState.Number(value);
	}

	internal static string Numbers(params float[] values)
	{
		return string.Join(" ", Array.ConvertAll(values, Number));
	}

	/// <summary>
	/// A PDF literal string body in the one-byte encoding of the page fonts (WinAnsi for Latin-1
	/// characters); characters outside it become '?'.
	/// </summary>
	private static string Escape(string text)
	{
		StringBuilder escaped = new StringBuilder();
		foreach (char c in text)
		{
			if (c == '(' || c == ')' || c == '\\')
			{
				escaped.Append('\\').Append(c);
			}
			else if (c < 32 || c > 126)
			{
				escaped.Append('\\').Append(Convert.ToString(c > 255 ? '?' : c, 8).PadLeft(3, '0'));
			}
			else
			{
				escaped.Append(c);
			}
		}
		return escaped.ToString();
	}
}
