/*
 * The abstract base of the internal documents (LoadedPdfDocument, a loaded PDF, and GeneratedPdfDocument, a
 * generated one). Despite its name it holds no animation data: readers, ciphers and pages keep a
 * reference to the document they belong to under this type. FrameInfo is the per-document state a
 * cipher keeps a reference to. The base holds the font names and character maps that the pages of
 * one document share (FormXObject takes them over).
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

internal abstract class PdfDocumentBase
{
	private List<string> fontNames;

	private Dictionary<string, ConcurrentDictionary<char, char>> charMaps;

	/// <summary>
	/// The font names used in the document, shared by its pages; created empty on first use.
	/// </summary>
	internal List<string> GetFontNames()
	{
		if (fontNames == null)
		{
			fontNames = new List<string>();
		}
		return fontNames;
	}

	/// <summary>
	/// The character maps of the document's fonts, by font name, shared by its pages; created
	/// empty on first use.
	/// </summary>
	internal Dictionary<string, ConcurrentDictionary<char, char>> GetCharMaps()
	{
		if (charMaps == null)
		{
			charMaps = new Dictionary<string, ConcurrentDictionary<char, char>>();
		}
		return charMaps;
	}

	/// <summary>
	/// The document's catalog, the root dictionary of the file.
	/// </summary>
	internal abstract PropertyBag GetRoot();

	/// <summary>
	/// The reader the document's objects are resolved through.
	/// </summary>
	internal abstract PdfReader GetReader();

	/// <summary>
	/// The document's table of indirect objects.
	/// </summary>
	internal abstract IndirectObjectTable GetObjectTable();

	/// <summary>
	/// The document's form (its AcroForm and fields).
	/// </summary>
	internal abstract Session GetForm();

	internal sealed class FrameInfo
	{
	}

	/// <summary>
	/// Whether the document is edited and written back, so that its pages take part in writing
	/// (a generated document writes its pages itself).
	/// </summary>
	internal virtual bool IsInteractive()
	{
		return false;
	}
}
