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

	internal PageDimensions Size;

	internal float Left;

	internal float Top;

	internal float Right;

	internal float Bottom;

	private int rotation;

	internal readonly MemoryStream Content = new MemoryStream();

	/// <summary>
	/// A page of the given size; a landscape orientation turns the size so that it is wider than
	/// tall, a portrait one so that it is at least as tall as wide.
	/// </summary>
	internal PageContent(LocaleVariants document, PageDimensions size, OrientationValue? orientation)
	{
		_pdfDocument = document;
		float w = size.GetWidth();
		float h = size.GetHeight();
		if (orientation.HasValue && (orientation.Value == OrientationValue.Landscape) != (w > h))
		{
			Size = new PageDimensions(h, w);
		}
		else
		{
			Size = size;
		}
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
}
