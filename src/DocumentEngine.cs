/*
 * The document engine behind PdfDocument: it keeps the pages, the document-level settings
 * (standard, compression, default page margins, image options, file name, language), the document
 * information, viewer preferences and security settings, and the closed state. It writes the whole
 * document as a PDF file: catalog, page tree, one page object and content stream per page,
 * information dictionary, outline (bookmark) tree, associated (embedded) files with their XMP metadata (e-invoice data),
 * cross-reference table or stream and trailer,
 * encrypted by the security settings when they set a password. It also reads PDF files back to
 * count or append their pages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

internal sealed class DocumentEngine
{
	/// <summary>
	/// The public object that owns this engine (a PdfDocument).
	/// </summary>
	internal readonly object _owner;

	private readonly DefaultValues defaults;

	private readonly List<PageContent> pages = new List<PageContent>();

	private readonly List<Task> pending = new List<Task>();

	private PdfStandardCode level;

	private WriterOptions settings = new WriterOptions();

	private bool locked;

	private bool closed;

	private RectangleInset margins = new RectangleInset();

	private string subject;

	private ServiceHandle information;

	private ViewerPreferenceSet viewerPreferences;

	private DocumentSecuritySettings security;

	private readonly List<AssociatedFile> associatedFiles = new List<AssociatedFile>();

	private readonly Dictionary<string, string> xmpProperties = new Dictionary<string, string>();

	private bool outputMode;

	internal PdfCompressionCode Compression;

	internal string FileName;

	internal bool ImagesCompression;

	internal int JpegQuality;

	internal int MaxImageSize;

	internal DocumentEngine(object owner, DefaultValues defaults)
	{
		_owner = owner;
		this.defaults = defaults;
		Compression = defaults.Compression;
	}

	/// <summary>
	/// Brings the engine to the state of a new, empty document of the full standard.
	/// </summary>
	internal void Reset()
	{
		ThrowIfClosed();
		pages.Clear();
		level = PdfStandardCode.Full;
		settings = new WriterOptions();
		information = null;
		viewerPreferences = null;
		security = null;
		associatedFiles.Clear();
		xmpProperties.Clear();
		locked = false;
		Compression = defaults.Compression;
	}

	/// <summary>
	/// Resets the engine for the given standard. PDF/A is written as version 1.4 and PDF/X as 1.3,
	/// both with a classic cross-reference table. A locked engine (the one the converter builds)
	/// keeps its header and footer as the converter sets them.
	/// </summary>
	internal void InitializeWithLevel(PdfStandardCode code, bool isLocked)
	{
		Reset();
		level = code;
		locked = isLocked;
		if (code != PdfStandardCode.Full)
		{
			settings.Set(XRefStorageKind.CrossReferenceTable);
			settings.Set(code == PdfStandardCode.PdfA ? FrameworkVersion.Version1_4 : FrameworkVersion.Version1_3);
		}
	}

	/// <summary>
	/// Whether the document follows a standard (PDF/A, PDF/X) whose rules it must keep.
	/// </summary>
	internal bool IsConformanceRequired()
	{
		return level != PdfStandardCode.Full;
	}

	/// <summary>
	/// Whether the engine works on an imported output document (set when one is installed).
	/// </summary>
	internal void SetOutputMode(bool value)
	{
		outputMode = value;
	}

	internal bool UsesOutputDocument()
	{
		return outputMode;
	}

	/// <summary>
	/// The public document that owns the engine (what a conversion hands back).
	/// </summary>
	internal object Owner
	{
		get
		{
			return _owner;
		}
	}

	private GeneratedPdfDocument contentDocument;

	private LoadedPdfDocument outputDocument;

	/// <summary>
	/// The structure elements opened for tagged content, and the errors of untagged elements.
	/// </summary>
	internal StructureTree _pdfStructures = new StructureTree();

	/// <summary>
	/// The catalog flags handed in by SetAccessibility.
	/// </summary>
	internal OptionFlags catalog;

	private bool finalizeFlag;

	private bool hasSignatures;

	/// <summary>
	/// Installs a parsed document whose objects the engine's generated document model is.
	/// </summary>
	internal void SetContentDocument(GeneratedPdfDocument document)
	{
		contentDocument = document;
	}

	/// <summary>
	/// Installs an imported document that the engine works on as its output.
	/// </summary>
	internal void SetOutputDocument(LoadedPdfDocument document)
	{
		outputDocument = document;
	}

	/// <summary>
	/// Whether bookmarks and pages live in the imported output document.
	/// </summary>
	internal bool IsOutputDocumentInUse()
	{
		return outputMode && outputDocument != null;
	}

	/// <summary>
	/// The imported output document.
	/// </summary>
	internal LoadedPdfDocument GetOutputDocument()
	{
		return outputDocument;
	}

	/// <summary>
	/// The generated document model (its outlines and, in its one section, the page objects of
	/// the engine's pages as they are now); made on first use.
	/// </summary>
	internal GeneratedPdfDocument GetUpdatedContentDocument()
	{
		ContentDocument();
		if (contentDocument.GetSections().GetCount() == 0)
		{
			contentDocument.GetSections().Add(new EnumerableList(contentDocument, new SectionSettings(RotateAngle.RotateAngle0)));
		}
		contentDocument.GetSections()[0].SetPages(pages.ConvertAll(page => page.GetPage()));
		return contentDocument;
	}

	/// <summary>
	/// The generated document model as it is, without bringing its page list up to date (for its
	/// settings, such as the colour space); made on first use.
	/// </summary>
	internal GeneratedPdfDocument ContentDocument()
	{
		if (contentDocument == null)
		{
			contentDocument = new GeneratedPdfDocument();
		}
		return contentDocument;
	}

	/// <summary>
	/// Gives a document without pages of its own the default page margins of its defaults.
	/// </summary>
	internal void ApplyDefaultLayout()
	{
		margins = new RectangleInset();
	}

	/// <summary>
	/// Continues the numbering of structure elements after the highest id the pages tree keeps
	/// (its /StructParents), so that new tagged content does not reuse an id.
	/// </summary>
	internal void SetMaxStructId(PropertyBag pages)
	{
		_pdfStructures.SetNextId(pages);
	}

	/// <summary>
	/// Records whether the output document carries signature fields: such a document is saved
	/// without rewriting its signed objects.
	/// </summary>
	internal void DetectSignatures()
	{
		PropertyBag root = outputDocument == null ? importedCatalog : outputDocument.GetRoot();
		PropertyBag form = root == null ? null : PdfReader.Resolve(root.Get("AcroForm")) as PropertyBag;
		NumericValue flags = form == null ? null : PdfReader.Resolve(form.Get("SigFlags")) as NumericValue;
		hasSignatures = flags != null && (flags.ToInt32() & 1) != 0;
	}

	internal bool HasSignatures()
	{
		return hasSignatures;
	}

	/// <summary>
	/// Loads the structure tree (/StructTreeRoot) of the held document, so that new tagged content
	/// continues it.
	/// </summary>
	internal void LoadStructureTree()
	{
		_pdfStructures.Load(outputDocument != null ? outputDocument.GetRoot() : importedCatalog != null ? importedCatalog : contentDocument != null ? contentDocument.GetRoot() : null);
	}

	/// <summary>
	/// Whether elements added to pages must be tagged: a PDF/A or PDF/UA level, or tagged
	/// output asked for by the document model.
	/// </summary>
	internal bool IsCreateTaggedPdf()
	{
		return (contentDocument != null && contentDocument.UseTaggedPdf()) || _pdfStructures.IsTagged();
	}

	internal void SetFinalizeFlag(bool value)
	{
		finalizeFlag = value;
	}

	internal void SetAccessibility(OptionFlags flags)
	{
		catalog = flags;
		_pdfStructures.SetTagged(flags != OptionFlags.None);
	}

	internal void BeginStructureElement(string type)
	{
		_pdfStructures.Begin(type);
	}

	internal void EndStructureElement()
	{
		_pdfStructures.End();
	}

	/// <summary>
	/// Runs before an element is drawn on a page: waits for the pages still being produced.
	/// </summary>
	internal void PrepareToDraw()
	{
		ThrowIfClosed();
		WaitForPending();
	}

	/// <summary>
	/// The page tree over the engine's pages.
	/// </summary>
	internal GraphicsState GetPages()
	{
		return new GraphicsState(this);
	}

	internal GraphicsState GetPdfPages()
	{
		return GetPages();
	}

	internal bool IsLocked()
	{
		return locked;
	}

	internal bool IsClosed()
	{
		return closed;
	}

	internal void ThrowIfClosed()
	{
		if (closed)
		{
			throw new SelectPdf.Universal.PdfDocumentException("The document is closed.");
		}
	}

	/// <summary>
	/// The check templates make before an element is added to them: the document is still open.
	/// </summary>
	internal void CheckState()
	{
		ThrowIfClosed();
	}

	/// <summary>
	/// The check the font collection makes before a font is added: the document is still open.
	/// </summary>
	internal void EnsureNotInitialized()
	{
		ThrowIfClosed();
	}

	internal void SetCompression(PdfCompressionCode code)
	{
		Compression = code;
	}

	internal void SetOptimizeImages(bool value)
	{
		ImagesCompression = value;
	}

	internal void SetImageQuality(int value)
	{
		JpegQuality = value;
	}

	/// <summary>
	/// The document information (title, author, ...), created on first use.
	/// </summary>
	internal ServiceHandle GetInformation()
	{
		if (information == null)
		{
			information = new ServiceHandle(this);
		}
		return information;
	}

	/// <summary>
	/// The viewer preferences, created on first use.
	/// </summary>
	internal ViewerPreferenceSet GetViewerPreferences()
	{
		if (viewerPreferences == null)
		{
			viewerPreferences = new ViewerPreferenceSet();
		}
		return viewerPreferences;
	}

	/// <summary>
	/// The security settings (passwords, permissions, key length), created on first use.
	/// </summary>
	internal DocumentSecuritySettings GetSecurity()
	{
		if (security == null)
		{
			security = new DocumentSecuritySettings();
		}
		return security;
	}

	/// <summary>
	/// The settings that hold the document passwords (the security settings).
	/// </summary>
	internal DocumentSecuritySettings GetFormHelper()
	{
		return GetSecurity();
	}

	internal string GetDocumentSubject()
	{
		return subject;
	}

	internal void SetDocumentSubject(string value)
	{
		subject = value;
	}

	/// <summary>
	/// Sets the margins new pages get when none are given (left, right, top, bottom).
	/// </summary>
	internal void SetPageMargins(float left, float right, float top, float bottom)
	{
		margins.SetLeft(left);
		margins.SetRight(right);
		margins.SetTop(top);
		margins.SetBottom(bottom);
	}

	internal RectangleInset GetPageMargins()
	{
		return margins;
	}

	internal int GetPageCount()
	{
		return pages.Count;
	}

	internal PageContent GetPage(int index)
	{
		return pages[index];
	}

	/// <summary>
	/// Creates a page and places it at <paramref name="index"/> (the end for -1). A missing size
	/// gives the default size, missing margins a copy of the document margins; the orientation turns the
	/// size (see PageContent).
	/// </summary>
	internal PageContent InsertPage(int index, AssetIndex? size, RectangleInset pageMargins, OrientationValue? orientation)
	{
		ThrowIfClosed();
		PageContent page = new PageContent(this, size ?? defaults.PageSize, orientation);
		page.Margins = (RectangleInset)(pageMargins ?? margins).Clone();
		InsertPage(index, page);
		return page;
	}

	/// <summary>
	/// Places an existing page at <paramref name="index"/> (the end for -1 or past it) and binds it to this
	/// document; a page that is in a document already (this one or another) is moved, not copied.
	/// </summary>
	internal void InsertPage(int index, PageContent page)
	{
		ThrowIfClosed();
		if (page._pdfDocument != null && page._pdfDocument.pages.Contains(page))
		{
			page._pdfDocument.RemovePage(page);
		}
		page._pdfDocument = this;
		pages.Insert(index < 0 || index > pages.Count ? pages.Count : index, page);
		for (int i = 0; i < pages.Count; i++)
		{
			pages[i]._pageIndex = i;
		}
	}

	/// <summary>
	/// Takes the page out of the document; the pages after it move up one place.
	/// </summary>
	internal void RemovePage(PageContent page)
	{
		ThrowIfClosed();
		if (pages.Remove(page))
		{
			page._pdfDocument = null;
			for (int i = 0; i < pages.Count; i++)
			{
				pages[i]._pageIndex = i;
			}
		}
	}

	/// <summary>
	/// Appends copies of the pages of another document (size, margins, rotation, header and footer
	/// flags and content) after the pages of this one.
	/// </summary>
	internal void Merge(DocumentEngine other)
	{
		if (other == null)
		{
			throw new ArgumentNullException(nameof(other));
		}
		ThrowIfClosed();
		other.ThrowIfClosed();
		foreach (PageContent source in other.pages.ToArray())
		{
			PageContent page = new PageContent(this, source.Size, null);
			page.Margins = (RectangleInset)source.Margins.Clone();
			page.SetRotation(source.GetRotation());
			page._displayHeader = source._displayHeader;
			page._displayFooter = source._displayFooter;
			source.Content.WriteTo(page.Content);
			page.Source = source.Source;
			page.Resources = source.Resources;
			page.SourceNumber = source.SourceNumber;
			page.Annots = source.Annots;
			CopyDrawn(other, source, page);
			InsertPage(-1, page);
		}
		importedForms.AddRange(other.importedForms.FindAll(form => !importedForms.Contains(form)));
		importedTrees.AddRange(other.importedTrees.FindAll(tree => !importedTrees.Contains(tree)));
		ReadImportedCatalog(null, other.outputDocument != null ? other.outputDocument.GetRoot() : other.importedCatalog);
	}

	/// <summary>
	/// Registers work that adds content asynchronously, so that closing waits for it.
	/// </summary>
	internal void AddPending(Task task)
	{
		lock (pending)
		{
			pending.Add(task);
		}
	}

	internal void WaitForPending()
	{
		Task[] tasks;
		lock (pending)
		{
			tasks = pending.ToArray();
			pending.Clear();
		}
		Task.WaitAll(tasks);
	}

	/// <summary>
	/// Closes the engine: no page can be added or written afterwards. With
	/// <paramref name="completely"/> the pages and their content are released too.
	/// </summary>
	internal void Dispose2(bool completely)
	{
		closed = true;
		if (completely)
		{
			foreach (PageContent page in pages)
			{
				page.Content.Dispose();
			}
			pages.Clear();
		}
	}

	internal byte[] ToBytes()
	{
		MemoryStream output = new MemoryStream();
		WriteToStream(output);
		return output.ToArray();
	}

	/// <summary>
	/// Writes the document as a PDF file to <paramref name="output"/>.
	/// </summary>
	internal void WriteToStream(Stream output)
	{
		if (output == null)
		{
			throw new ArgumentNullException(nameof(output));
		}
		ThrowIfClosed();
		WriterState writer = new WriterState();
		int catalog = writer.ReserveObject();
		int tree = writer.ReserveObject();
		int info = writer.ReserveObject();
		int[] pageObjects = new int[pages.Count];
		int[] contentObjects = new int[pages.Count];
		for (int i = 0; i < pages.Count; i++)
		{
			pageObjects[i] = writer.ReserveObject();
			contentObjects[i] = writer.ReserveObject();
		}

		drawnImports = null;
		type0Fonts = new Dictionary<FontBase, int>();
		pageImages = new Dictionary<(PageContent.PageImage, double, double), int>();
		writer.WriteHeader(output, settings.GetVersion());
		writer.WriteEncryption(output, security);
		Dictionary<XrefTableReader, Dictionary<long, int>> imported = new Dictionary<XrefTableReader, Dictionary<long, int>>();
		MapImportedPages(imported, pageObjects);
		string forms = WriteForms(writer, output, imported, catalog);
		string structure = WriteStructureTree(writer, output, imported, catalog);
		string lang = string.IsNullOrEmpty(subject) ? "" : " /Lang " + writer.String(catalog, subject);
		string viewer = viewerPreferences == null ? "" : viewerPreferences.ToCatalogEntries();
		writer.WriteObject(output, catalog, "<< /Type /Catalog /Pages " + tree + " 0 R" + lang + viewer + WriteAssociatedFiles(writer, output, catalog) + WriteMetadata(writer, output) + WriteOutlines(writer, output, pageObjects) + forms + structure + " >>");

		StringBuilder kids = new StringBuilder();
		foreach (int number in pageObjects)
		{
			kids.Append(kids.Length == 0 ? "" : " ").Append(number).Append(" 0 R");
		}
		writer.WriteObject(output, tree, "<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
		ServiceHandle data = GetInformation();
		writer.WriteObject(output, info, "<<" + InfoEntry(writer, info, "Title", data.GetTitle()) + InfoEntry(writer, info, "Author", data.GetAuthor())
			+ InfoEntry(writer, info, "Subject", data.GetSubject()) + InfoEntry(writer, info, "Keywords", data.GetKeywords()) + InfoEntry(writer, info, "Producer", data.GetProducer())
			+ InfoEntry(writer, info, "CreationDate", data.GetCreationDate() == DateTime.MinValue ? null : DateString(data.GetCreationDate())) + " >>");

		for (int i = 0; i < pages.Count; i++)
		{
			PageContent page = pages[i];
			byte[] content = page.Content.ToArray();
			string resources = page.Source == null ? WriteResources(writer, output, page, imported) : drawnFrom.ContainsKey(page) ? WriteDrawnOnImported(writer, output, page, imported, pageObjects[i], ref content) : WriteImported(writer, output, page.Source, page.Resources, imported, pageObjects[i]);
			writer.WriteObject(output, pageObjects[i], "<< /Type /Page /Parent " + tree + " 0 R /MediaBox [0 0 "
				+ WriterState.Number(page.Size.GetWidth()) + " " + WriterState.Number(page.Size.GetHeight())
				+ "] /Rotate " + page.GetRotation() + " /Resources " + resources + StructParents(page) + WriteAnnotations(writer, output, page, imported, pageObjects[i]) + " /Contents " + contentObjects[i] + " 0 R >>");
			writer.WriteStreamObject(output, contentObjects[i], "", content, Compression);
		}
		writer.WriteXrefAndTrailer(output, catalog, info, settings.GetXRefKind(), Compression);
	}

	/// <summary>
	/// The Type0 fonts written by the save in progress: each font is written once and shared by
	/// the pages that show it.
	/// </summary>
	private Dictionary<FontBase, int> type0Fonts;

	/// <summary>
	/// The page images written by the save in progress, by image and the size it is drawn at: an
	/// image several pages show alike (an image section) is written once and shared by them.
	/// </summary>
	private Dictionary<(PageContent.PageImage, double, double), int> pageImages;

	/// <summary>
	/// Writes the fonts, images and forms a generated page's content names and gives its resource
	/// dictionary: standard fonts as Type1 with WinAnsi encoding, standard CJK fonts as Type0 with
	/// their Unicode CMap (not embedded), other fonts as TrueType with
	/// their widths and descriptor, embedded ones as Type0 (see WriteType0), written once per
	/// save; JPEG images as they are
	/// (DCT), others as RGB with a soft mask, each image once per save and size; forms (pages read from other PDFs) with their own
	/// resources, copied once per source document.
	/// </summary>
	private string WriteResources(WriterState writer, Stream output, PageContent page, Dictionary<XrefTableReader, Dictionary<long, int>> imported)
	{
		StringBuilder fonts = new StringBuilder(), images = new StringBuilder(), states = new StringBuilder();
		for (int i = 0; i < page.Fonts.Count; i++)
		{
			FontBase font = page.Fonts[i];
			if (font is EmbeddedFont && font.GetDescriptor() != null && font.GetFontProgram() != null)
			{
				fonts.Append(" /F").Append(i).Append(' ').Append(WriteType0(writer, output, (EmbeddedFont)font)).Append(" 0 R");
				continue;
			}
			int number = writer.ReserveObject();
			fonts.Append(" /F").Append(i).Append(' ').Append(number).Append(" 0 R");
			string name = WriterState.Name(font.GetName());
			int[] descriptor = font.GetDescriptor();
			if (font is LabelBlock)
			{
				// A standard CJK font: composite, with the viewer's font for its character collection
				// and its Unicode CMap; half-width characters (CIDs 1-95) are half an em wide.
				LabelBlock cjk = (LabelBlock)font;
				int descendant = writer.ReserveObject(), fontDescriptor = writer.ReserveObject();
				writer.WriteObject(output, fontDescriptor, "<< /Type /FontDescriptor /FontName " + name + " /Flags 4 /FontBBox [0 " + cjk.GetDescent() + " 1000 " + cjk.GetAscent()
					+ "] /ItalicAngle 0 /Ascent " + cjk.GetAscent() + " /Descent " + cjk.GetDescent() + " /CapHeight " + cjk.GetAscent() + " /StemV 80 >>");
				writer.WriteObject(output, descendant, "<< /Type /Font /Subtype /CIDFontType0 /BaseFont " + name + " /CIDSystemInfo << /Registry " + writer.String(descendant, "Adobe")
					+ " /Ordering " + writer.String(descendant, cjk.Ordering) + " /Supplement 0 >> /FontDescriptor " + fontDescriptor + " 0 R /DW 1000 /W [1 95 500] >>");
				writer.WriteObject(output, number, "<< /Type /Font /Subtype /Type0 /BaseFont " + name + " /Encoding /" + cjk.CMapName + " /DescendantFonts [" + descendant + " 0 R] >>");
				continue;
			}
			if (descriptor == null)
			{
				bool symbolic = name == "/Symbol" || name == "/ZapfDingbats";
				writer.WriteObject(output, number, "<< /Type /Font /Subtype /Type1 /BaseFont " + name + (symbolic ? "" : " /Encoding /WinAnsiEncoding") + " >>");
				continue;
			}
			int descriptorNumber = writer.ReserveObject();
			writer.WriteObject(output, descriptorNumber, FontDescriptor(name, descriptor, ""));
			writer.WriteObject(output, number, "<< /Type /Font /Subtype /TrueType /BaseFont " + name + " /FirstChar 32 /LastChar 255 /Widths ["
				+ string.Join(" ", font.GetWidths(32, 255)) + "] /Encoding /WinAnsiEncoding /FontDescriptor " + descriptorNumber + " 0 R >>");
		}
		// The sizes the content draws its images at: only a resolution limit needs them (CompressedImage).
		Dictionary<string, double[]> drawn = MaxImageSize > 0 && page.Images.Exists(image => image.Dct == null) ? DrawnSizes(page.Content.ToArray()) : new Dictionary<string, double[]>();
		for (int i = 0; i < page.Images.Count; i++)
		{
			PageContent.PageImage image = page.Images[i];
			double[] size;
			drawn.TryGetValue("Im" + i, out size);
			size = size ?? new double[2];
			int number;
			bool written = pageImages.TryGetValue((image, size[0], size[1]), out number);
			if (!written)
			{
				pageImages[(image, size[0], size[1])] = number = writer.ReserveObject();
			}
			images.Append(" /Im").Append(i).Append(' ').Append(number).Append(" 0 R");
			if (written)
			{
				continue;
			}
			if (image.Dct != null)
			{
				// A JPEG image section is written as it is; CMYK JPEGs (as Adobe applications write
				// them) store inverted components.
				writer.WriteStreamObject(output, number, "/Type /XObject /Subtype /Image /Width " + image.Width + " /Height " + image.Height + " /ColorSpace "
					+ (image.Components == 1 ? "/DeviceGray" : image.Components == 4 ? "/DeviceCMYK /Decode [1 0 1 0 1 0 1 0]" : "/DeviceRGB") + " /BitsPerComponent 8 /Filter /DCTDecode", image.Dct, PdfCompressionCode.NoCompression);
				continue;
			}
			byte[] jpeg;
			image = CompressedImage(image, size, out jpeg);
			string mask = "";
			if (image.Alpha != null)
			{
				int maskNumber = writer.ReserveObject();
				writer.WriteStreamObject(output, maskNumber, "/Type /XObject /Subtype /Image /Width " + image.Width + " /Height " + image.Height + " /ColorSpace /DeviceGray /BitsPerComponent 8", image.Alpha, Compression);
				mask = " /SMask " + maskNumber + " 0 R";
			}
			writer.WriteStreamObject(output, number, "/Type /XObject /Subtype /Image /Width " + image.Width + " /Height " + image.Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8" + mask
				+ (jpeg == null ? "" : " /Filter /DCTDecode"), jpeg ?? image.Rgb, jpeg == null ? Compression : PdfCompressionCode.NoCompression);
		}
		for (int i = 0; i < page.Forms.Count; i++)
		{
			PageContent form = page.Forms[i];
			int number = writer.ReserveObject();
			images.Append(" /Fm").Append(i).Append(' ').Append(number).Append(" 0 R");
			string own = form.Source == null ? "<< >>" : WriteImported(writer, output, form.Source, form.Resources, imported, number);
			writer.WriteStreamObject(output, number, "/Type /XObject /Subtype /Form /BBox [0 0 " + WriterState.Number(form.Size.GetWidth()) + " " + WriterState.Number(form.Size.GetHeight())
				+ "] /Resources " + own, form.Content.ToArray(), Compression);
		}
		for (int i = 0; i < page.Opacities.Count; i++)
		{
			states.Append(" /GS").Append(i).Append(" << /ca ").Append(WriterState.Number(page.Opacities[i])).Append(" /CA ").Append(WriterState.Number(page.Opacities[i])).Append(" >>");
		}
		return "<<" + (fonts.Length > 0 ? " /Font <<" + fonts + " >>" : "") + (images.Length > 0 ? " /XObject <<" + images + " >>" : "")
			+ (states.Length > 0 ? " /ExtGState <<" + states + " >>" : "") + " >>";
	}

	/// <summary>
	/// Writes an embedded TrueType font as a Type0 font shown by two-byte glyph ids (Identity-H),
	/// once per save, and gives its object number: its CIDFontType2 descendant with the widths of
	/// the characters the document's pages show in it, its descriptor, the font program subset to
	/// their glyphs (the name tagged as a subset), and a ToUnicode map from the glyph ids back to
	/// the characters.
	/// </summary>
	private int WriteType0(WriterState writer, Stream output, EmbeddedFont font)
	{
		int number;
		if (type0Fonts.TryGetValue(font, out number))
		{
			return number;
		}
		type0Fonts[font] = number = writer.ReserveObject();
		FontMetrics metrics = font.GetMetrics();
		SortedSet<char> used = new SortedSet<char>();
		foreach (PageContent page in pages)
		{
			SortedSet<char> shown;
			if (page.UsedChars.TryGetValue(font, out shown))
			{
				used.UnionWith(shown);
			}
		}
		StringBuilder widths = new StringBuilder(), map = new StringBuilder();
		List<int> glyphs = new List<int>();
		int count = 0, tag = 0;
		foreach (char c in used)
		{
			int glyph = metrics.GetGlyph(c);
			glyphs.Add(glyph);
			tag = tag * 31 + glyph;
			widths.Append(glyph).Append(" [").Append((int)Math.Round(metrics.GetWidth(c))).Append("] ");
			map.Append(count % 100 == 0 ? (count == 0 ? "" : "endbfchar\n") + Math.Min(100, used.Count - count) + " beginbfchar\n" : "")
				.Append('<').Append(glyph.ToString("X4", CultureInfo.InvariantCulture)).Append("> <").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture)).Append(">\n");
			count++;
		}
		StringBuilder subset = new StringBuilder();
		for (int i = 0; i < 6; i++, tag = (int)((uint)tag / 26))
		{
			subset.Append((char)('A' + (uint)tag % 26));
		}
		string name = WriterState.Name(subset + "+" + font.GetName());
		byte[] program = TrueTypeSubset.Create(font.GetFontProgram(), glyphs);
		int[] descriptor = font.GetDescriptor();
		int file = writer.ReserveObject(), descriptorNumber = writer.ReserveObject(), descendant = writer.ReserveObject(), unicode = writer.ReserveObject();
		writer.WriteStreamObject(output, file, "/Length1 " + program.Length, program, Compression);
		writer.WriteObject(output, descriptorNumber, FontDescriptor(name, descriptor, " /FontFile2 " + file + " 0 R"));
		writer.WriteStreamObject(output, unicode, "", Encoding.ASCII.GetBytes("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n"
			+ "/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n"
			+ "1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n" + map + (count > 0 ? "endbfchar\n" : "")
			+ "endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n"), Compression);
		writer.WriteObject(output, descendant, "<< /Type /Font /Subtype /CIDFontType2 /BaseFont " + name + " /CIDSystemInfo << /Registry " + writer.String(descendant, "Adobe")
			+ " /Ordering " + writer.String(descendant, "Identity") + " /Supplement 0 >> /FontDescriptor " + descriptorNumber + " 0 R /W [" + widths + "] /CIDToGIDMap /Identity >>");
		writer.WriteObject(output, number, "<< /Type /Font /Subtype /Type0 /BaseFont " + name + " /Encoding /Identity-H /DescendantFonts [" + descendant + " 0 R] /ToUnicode " + unicode + " 0 R >>");
		return number;
	}

	/// <summary>
	/// A /FontDescriptor dictionary from FontBase.GetDescriptor's values, with the font file entry
	/// (or none) given.
	/// </summary>
	private static string FontDescriptor(string name, int[] descriptor, string file)
	{
		return "<< /Type /FontDescriptor /FontName " + name + " /Flags " + descriptor[0]
			+ " /FontBBox [" + descriptor[1] + " " + descriptor[2] + " " + descriptor[3] + " " + descriptor[4] + "] /ItalicAngle " + descriptor[5]
			+ " /Ascent " + descriptor[6] + " /Descent " + descriptor[7] + " /CapHeight " + descriptor[8] + " /StemV " + descriptor[9] + file + " >>";
	}

	private static string InfoEntry(WriterState writer, int number, string key, string value)
	{
		return string.IsNullOrEmpty(value) ? "" : " /" + key + " " + writer.String(number, value);
	}

	/// <summary>
	/// A PDF date string: D:YYYYMMDDHHmmSS followed by the offset from UTC as +HH'mm'.
	/// </summary>
	private static string DateString(DateTime time)
	{
		TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(time);
		return "D:" + time.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + (offset < TimeSpan.Zero ? "-" : "+")
			+ offset.ToString("hh", CultureInfo.InvariantCulture) + "'" + offset.ToString("mm", CultureInfo.InvariantCulture) + "'";
	}

	/// <summary>
	/// Attaches the file at <paramref name="filePath"/> to the document as an associated file
	/// under its file name.
	/// </summary>
	internal void AddAssociatedFile(string filePath, FileRelationship relationship, string mimeType, string description)
	{
		ThrowIfClosed();
		associatedFiles.Add(new AssociatedFile(Path.GetFileName(filePath), File.ReadAllBytes(filePath), relationship, mimeType, description, File.GetLastWriteTime(filePath)));
	}

	/// <summary>
	/// Attaches the rest of <paramref name="stream"/> to the document as an associated file named
	/// <paramref name="fileName"/>.
	/// </summary>
	internal void AddAssociatedFile(Stream stream, string fileName, FileRelationship relationship, string mimeType, string description)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(nameof(stream));
		}
		ThrowIfClosed();
		MemoryStream data = new MemoryStream();
		stream.CopyTo(data);
		associatedFiles.Add(new AssociatedFile(fileName, data.ToArray(), relationship, mimeType, description, DateTime.Now));
	}

	/// <summary>
	/// Attaches the file at <paramref name="path"/> under <paramref name="name"/> (relationship
	/// Unspecified) and keeps the given properties for the document's XMP metadata, in the
	/// Factur-X extension schema that describes embedded invoice data.
	/// </summary>
	internal void AddAssociatedFile(string path, string name, string mimeType, IDictionary<string, string> xmpProperties)
	{
		ThrowIfClosed();
		associatedFiles.Add(new AssociatedFile(name, File.ReadAllBytes(path), FileRelationship.Unspecified, mimeType, null, File.GetLastWriteTime(path)));
		foreach (KeyValuePair<string, string> property in xmpProperties ?? new Dictionary<string, string>())
		{
			this.xmpProperties[property.Key] = property.Value;
		}
	}

	/// <summary>
	/// Embeds e-invoice XML from the stream as the associated file the Factur-X format names
	/// (factur-x.xml, or xrechnung.xml for the XRechnung profile) and records the document type,
	/// file name, version and conformance level in the XMP metadata.
	/// </summary>
	internal void EmbedInvoiceXml(Stream data, ConformanceProfile profile, FileRelationship relationship, AttachmentProfile version)
	{
		string name = profile == ConformanceProfile.XRechnung ? "xrechnung.xml" : "factur-x.xml";
		AddAssociatedFile(data, name, relationship, "text/xml", "Factur-X invoice");
		string[] levels = { "MINIMUM", "BASIC WL", "BASIC", "EN 16931", "EXTENDED", "XRECHNUNG" };
		xmpProperties["DocumentType"] = "INVOICE";
		xmpProperties["DocumentFileName"] = name;
		xmpProperties["Version"] = version == AttachmentProfile.FacturX10 ? "1.0" : version.ToString();
		xmpProperties["ConformanceLevel"] = levels[(int)profile];
	}

	internal void EmbedInvoiceXmlFromFile(string path, ConformanceProfile profile, FileRelationship relationship, AttachmentProfile version)
	{
		using (FileStream input = File.OpenRead(path))
		{
			EmbedInvoiceXml(input, profile, relationship, version);
		}
	}

	/// <summary>
	/// Writes the kept XMP properties as the catalog's /Metadata stream (left unencrypted when the
	/// writer keeps metadata in clear) and gives the catalog entry; empty without any.
	/// </summary>
	private string WriteMetadata(WriterState writer, Stream output)
	{
		if (xmpProperties.Count == 0)
		{
			return "";
		}
		StringBuilder xmp = new StringBuilder("<?xpacket begin=\"\uFEFF\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>\n<x:xmpmeta xmlns:x=\"adobe:ns:meta/\">\n"
			+ "<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">\n"
			+ "<rdf:Description rdf:about=\"\" xmlns:fx=\"urn:factur-x:pdfa:CrossIndustryDocument:invoice:1p0#\">\n");
		foreach (KeyValuePair<string, string> property in xmpProperties)
		{
			xmp.Append("<fx:").Append(property.Key).Append('>').Append(System.Security.SecurityElement.Escape(property.Value)).Append("</fx:").Append(property.Key).Append(">\n");
		}
		xmp.Append("</rdf:Description>\n</rdf:RDF>\n</x:xmpmeta>\n<?xpacket end=\"w\"?>");
		int number = writer.ReserveObject();
		writer.WriteStreamObject(output, number, "/Type /Metadata /Subtype /XML", Encoding.UTF8.GetBytes(xmp.ToString()), PdfCompressionCode.NoCompression, !writer.PlainMetadata);
		return " /Metadata " + number + " 0 R";
	}

	/// <summary>
	/// Writes each associated file as an /EmbeddedFile stream (mime type as /Subtype, /Params with
	/// size and dates) and a /Filespec naming it, and gives the catalog entries that list them:
	/// /Names /EmbeddedFiles (sorted by name, as a name tree needs) and /AF.
	/// </summary>
	private string WriteAssociatedFiles(WriterState writer, Stream output, int catalog)
	{
		if (associatedFiles.Count == 0)
		{
			return "";
		}
		List<AssociatedFile> files = new List<AssociatedFile>(associatedFiles);
		files.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
		StringBuilder names = new StringBuilder();
		StringBuilder af = new StringBuilder();
		foreach (AssociatedFile file in files)
		{
			int stream = writer.ReserveObject();
			int spec = writer.ReserveObject();
			string dates = " /CreationDate " + writer.String(stream, DateString(file.Date)) + " /ModDate " + writer.String(stream, DateString(file.Date));
			writer.WriteStreamObject(output, stream, "/Type /EmbeddedFile" + (string.IsNullOrEmpty(file.MimeType) ? "" : " /Subtype " + WriterState.Name(file.MimeType))
				+ " /Params << /Size " + file.Data.Length + dates + " >>", file.Data, Compression);
			writer.WriteObject(output, spec, "<< /Type /Filespec /F " + writer.String(spec, file.Name) + " /UF " + writer.String(spec, file.Name)
				+ " /AFRelationship /" + file.Relationship + (string.IsNullOrEmpty(file.Description) ? "" : " /Desc " + writer.String(spec, file.Description))
				+ " /EF << /F " + stream + " 0 R /UF " + stream + " 0 R >> >>");
			names.Append(names.Length == 0 ? "" : " ").Append(writer.String(catalog, file.Name)).Append(' ').Append(spec).Append(" 0 R");
			af.Append(af.Length == 0 ? "" : " ").Append(spec).Append(" 0 R");
		}
		return " /Names << /EmbeddedFiles << /Names [" + names + "] >> >> /AF [" + af + "]";
	}

	/// <summary>
	/// The number of pages of the PDF file (the /Count of its page tree).
	/// </summary>
	internal static int CountPagesInFile(string file, DefaultValues defaults)
	{
		using (FileStream input = File.OpenRead(file))
		{
			return CountPagesInStream(input, defaults);
		}
	}

	/// <summary>
	/// The number of pages of the PDF in the stream (the /Count of its page tree). A stream that
	/// cannot seek is read into memory first.
	/// </summary>
	internal static int CountPagesInStream(Stream stream, DefaultValues defaults)
	{
		XrefTableReader reader = OpenReader(stream);
		object count = reader.Get(PageTree(reader), "Count");
		return count is long ? (int)(long)count : 0;
	}

	/// <summary>
	/// Appends the pages of the PDF file after the existing ones.
	/// </summary>
	internal void LoadFileBytes(string file)
	{
		using (FileStream input = File.OpenRead(file))
		{
			LoadFromStreamBytes(input);
		}
	}

	/// <summary>
	/// Parses the PDF in the stream and appends its pages after the existing ones: the size from
	/// the media box, the rotation and the content streams, joined into the page's content (moved
	/// so that the media box starts at the origin). Attributes missing on a page are inherited from
	/// its parents in the page tree.
	/// </summary>
	internal void LoadFromStreamBytes(Stream stream)
	{
		ThrowIfClosed();
		XrefTableReader reader = OpenReader(stream);
		List<PageContent> loaded = new List<PageContent>();
		AddPages(reader, PageTree(reader), null, null, null, loaded, new HashSet<Dictionary<string, object>>());
		foreach (PageContent page in loaded)
		{
			InsertPage(-1, page);
		}
		ReadImportedCatalog(reader, ImportedCatalog.Read(reader));
	}

	private static XrefTableReader OpenReader(Stream stream)
	{
		if (stream != null && !stream.CanSeek)
		{
			MemoryStream copy = new MemoryStream();
			stream.CopyTo(copy);
			stream = copy;
		}
		XrefTableReader reader = new XrefTableReader(stream);
		reader.ReadDocument(null);
		return reader;
	}

	private static Dictionary<string, object> PageTree(XrefTableReader reader)
	{
		Dictionary<string, object> tree = reader.Get(reader.Get(reader.Trailer, "Root") as Dictionary<string, object>, "Pages") as Dictionary<string, object>;
		if (tree == null)
		{
			throw new FontException("Invalid PDF file");
		}
		return tree;
	}

	private void AddPages(XrefTableReader reader, Dictionary<string, object> node, List<object> mediaBox, object rotate, object resources, List<PageContent> loaded, HashSet<Dictionary<string, object>> seen, long number = 0)
	{
		if (node == null || !seen.Add(node))
		{
			return;
		}
		mediaBox = reader.Get(node, "MediaBox") as List<object> ?? mediaBox;
		rotate = reader.Get(node, "Rotate") ?? rotate;
		resources = node.ContainsKey("Resources") ? node["Resources"] : resources;
		List<object> kids = reader.Get(node, "Kids") as List<object>;
		if (kids != null && !"Page".Equals(reader.Get(node, "Type")))
		{
			foreach (object kid in kids)
			{
				AddPages(reader, reader.Resolve(kid) as Dictionary<string, object>, mediaBox, rotate, resources, loaded, seen, kid is IndirectObjectId ? ((IndirectObjectId)kid).ObjectNumber : 0);
			}
			return;
		}
		float[] box = { 0f, 0f, defaults.PageSize.GetWidth(), defaults.PageSize.GetHeight() };
		for (int i = 0; mediaBox != null && i < 4 && i < mediaBox.Count; i++)
		{
			box[i] = Convert.ToSingle(reader.Resolve(mediaBox[i]), CultureInfo.InvariantCulture);
		}
		PageContent page = new PageContent(this, new AssetIndex(box[2] - box[0], box[3] - box[1]), null);
		page.SetRotation(rotate is long ? (int)(long)rotate : 0);
		reader.Load(resources);
		page.Source = resources == null ? null : reader;
		page.Resources = resources;
		ReadImportedPage(reader, node, page, number);
		if (box[0] != 0f || box[1] != 0f)
		{
			byte[] shift = Encoding.ASCII.GetBytes("1 0 0 1 " + WriterState.Number(-box[0]) + " " + WriterState.Number(-box[1]) + " cm\n");
			page.Content.Write(shift, 0, shift.Length);
		}
		object contents = reader.Get(node, "Contents");
		foreach (object part in contents is List<object> ? (List<object>)contents : new List<object> { contents })
		{
			byte[] data = reader.GetStreamData(reader.Resolve(part) as Dictionary<string, object>);
			if (data != null)
			{
				page.Content.Write(data, 0, data.Length);
				page.Content.WriteByte(10);
			}
		}
		loaded.Add(page);
	}

	/// <summary>
	/// Writes the objects a loaded page's resources refer to (once per source document) as new
	/// objects, stream data as they were read, and gives the resource dictionary with the new
	/// numbers (its strings encrypted for the page object <paramref name="page"/> when the document is).
	/// </summary>
	private string WriteImported(WriterState writer, Stream output, XrefTableReader source, object resources, Dictionary<XrefTableReader, Dictionary<long, int>> imported, int page)
	{
		Dictionary<long, int> numbers;
		if (!imported.TryGetValue(source, out numbers))
		{
			imported[source] = numbers = new Dictionary<long, int>();
		}
		Queue<long> pending = new Queue<long>();
		Func<long, int> number = original =>
		{
			int n;
			if (!numbers.TryGetValue(original, out n) && source.GetObject(original) != null)
			{
				numbers[original] = n = writer.ReserveObject();
				pending.Enqueue(original);
			}
			return n;
		};
		string text = source.Serialize(writer.EncryptStrings(page, source.Resolve(resources) ?? new Dictionary<string, object>()), number, 0);
		while (pending.Count > 0)
		{
			long original = pending.Dequeue();
			object value = source.GetObject(original);
			byte[] data = source.GetRawStreamData(value as Dictionary<string, object>);
			if (data == null)
			{
				writer.WriteObject(output, numbers[original], source.Serialize(writer.EncryptStrings(numbers[original], value), number, 0));
				continue;
			}
			Dictionary<string, object> entries = new Dictionary<string, object>((Dictionary<string, object>)value);
			entries.Remove("Length");
			data = CompressedImport(source, original, entries, data);
			string dictionary = source.Serialize(writer.EncryptStrings(numbers[original], entries), number, 0);
			writer.WriteStreamObject(output, numbers[original], dictionary.Substring(2, dictionary.Length - 4).Trim(), data, PdfCompressionCode.NoCompression);
		}
		return text;
	}

	// ---- Headers and footers drawn on the pages (sections) ----

	/// <summary>
	/// For the pages read from a PDF that sections were drawn on: where the drawn content starts
	/// in the page's content (what comes before it is the page's own content).
	/// </summary>
	private readonly Dictionary<PageContent, int> drawnFrom = new Dictionary<PageContent, int>();

	/// <summary>
	/// The pictures of the image sections DrawHeaderAndFooter draws, by the section's stream: each is
	/// decoded once and shown by every page (ImageRenderer.RenderFromImage).
	/// </summary>
	internal readonly Dictionary<Stream, PageContent.PageImage> SectionImages = new Dictionary<Stream, PageContent.PageImage>();

	/// <summary>
	/// Draws the header at the top of each page that shows it (at <paramref name="left"/>,
	/// <paramref name="top"/>) and the footer at the bottom (its height above the
	/// <paramref name="bottom"/> margin). A page shows them by their first, odd and even page flags
	/// (the first page by its own flag alone) and its own display flags. When anything is drawn the
	/// document is written from its pages, no longer passed through.
	/// </summary>
	internal void DrawHeaderAndFooter(SelectPdf.Universal.PdfHeader header, SelectPdf.Universal.PdfFooter footer, float left, float top, float bottom)
	{
		SectionImages.Clear();
		for (int i = 0; i < pages.Count; i++)
		{
			PageContent page = pages[i];
			bool odd = i % 2 == 0;
			if (header != null && header.elements.Count > 0 && page._displayHeader && (i == 0 ? header.DisplayOnFirstPage : odd ? header.DisplayOnOddPages : header.DisplayOnEvenPages))
			{
				DrawSections(page, header, left, top);
			}
			if (footer != null && footer.elements.Count > 0 && page._displayFooter && (i == 0 ? footer.DisplayOnFirstPage : odd ? footer.DisplayOnOddPages : footer.DisplayOnEvenPages))
			{
				DrawSections(page, footer, left, page.Size.GetHeight() - bottom - footer.Height);
			}
		}
	}

	/// <summary>
	/// Draws the sections at (x, y) from the page's top-left corner: the content is moved down by y
	/// (image sections place themselves from the page's top), the sections drawn at x. A page read
	/// from a PDF keeps where its own content ends.
	/// </summary>
	private void DrawSections(PageContent page, ISectionContainer sections, float x, float y)
	{
		if (page.Source != null && !drawnFrom.ContainsKey(page))
		{
			drawnFrom[page] = (int)page.Content.Length;
		}
		page.AppendContent("q 1 0 0 1 0 " + WriterState.Number(-y) + " cm\n");
		// The last argument is not a measuring pass: the sections draw.
		sections.Draw((IPdfCanvas)page.GetPage(), x, 0, page._pageIndex, pages.Count, false);
		page.AppendContent("Q\n");
	}

	/// <summary>
	/// Gives a copy of a page of <paramref name="other"/> what was drawn on the page: the fonts,
	/// images, states and forms its content names, and where a read page's drawn content starts.
	/// </summary>
	private void CopyDrawn(DocumentEngine other, PageContent source, PageContent page)
	{
		page.Fonts.AddRange(source.Fonts);
		page.Images.AddRange(source.Images);
		page.Opacities.AddRange(source.Opacities);
		page.Forms.AddRange(source.Forms);
		foreach (KeyValuePair<FontBase, SortedSet<char>> used in source.UsedChars)
		{
			page.UsedChars[used.Key] = used.Value;
		}
		if (other.drawnFrom.ContainsKey(source))
		{
			drawnFrom[page] = other.drawnFrom[source];
		}
	}

	/// <summary>
	/// Writes what was drawn on a page read from a PDF as a form XObject with the drawn fonts,
	/// images and states as its resources, sets the page's content to its own content (in a saved
	/// graphics state) followed by that form (marked as an artifact, outside a tagged page's
	/// structure), and gives the page's resource dictionary: its own
	/// with the form added to its /XObject entries under a name none of them has.
	/// </summary>
	private string WriteDrawnOnImported(WriterState writer, Stream output, PageContent page, Dictionary<XrefTableReader, Dictionary<long, int>> imported, int pageNumber, ref byte[] content)
	{
		int split = drawnFrom[page];
		Dictionary<string, object> resources = new Dictionary<string, object>(page.Source.Resolve(page.Resources) as Dictionary<string, object> ?? new Dictionary<string, object>());
		Dictionary<string, object> forms = page.Source.Get(resources, "XObject") as Dictionary<string, object> ?? new Dictionary<string, object>();
		resources.Remove("XObject");
		string name = "Sections";
		for (int n = 1; forms.ContainsKey(name); n++)
		{
			name = "Sections" + n;
		}
		int form = writer.ReserveObject();
		byte[] drawn = new byte[content.Length - split];
		Array.Copy(content, split, drawn, 0, drawn.Length);
		writer.WriteStreamObject(output, form, "/Type /XObject /Subtype /Form /BBox [0 0 " + WriterState.Number(page.Size.GetWidth()) + " "
			+ WriterState.Number(page.Size.GetHeight()) + "] /Resources " + WriteResources(writer, output, page, imported), drawn, Compression);
		MemoryStream joined = new MemoryStream();
		joined.Write(Encoding.ASCII.GetBytes("q\n"), 0, 2);
		joined.Write(content, 0, split);
		byte[] tail = Encoding.ASCII.GetBytes("\nQ\n/Artifact BMC /" + name + " Do EMC\n");
		joined.Write(tail, 0, tail.Length);
		content = joined.ToArray();
		string own = WriteImported(writer, output, page.Source, resources, imported, pageNumber);
		string named = WriteImported(writer, output, page.Source, forms, imported, pageNumber);
		return own.Substring(0, own.Length - 2) + "/XObject " + named.Substring(0, named.Length - 2) + "/" + name + " " + form + " 0 R >> >>";
	}

	// ---- Image settings: the page images as JpegCompressionEnabled, the compression level and ImagesMaxResolution want them ----

	/// <summary>
	/// The image resized to MaxImageSize dpi (when set) at the largest size it is drawn at
	/// (<paramref name="size"/>, points), and its colour JPEG-encoded into
	/// <paramref name="jpeg"/> when JPEG compression is on, with quality 100 minus the compression
	/// level (LookupSequences does both); <paramref name="jpeg"/> is null otherwise.
	/// </summary>
	private PageContent.PageImage CompressedImage(PageContent.PageImage image, double[] size, out byte[] jpeg)
	{
		return LookupSequences.CompressPageImage(image, size[0], size[1], MaxImageSize, ImagesCompression ? Math.Max(1, 100 - JpegQuality) : 0, out jpeg);
	}

	/// <summary>
	/// The largest sizes, in points, at which the content draws each XObject it names (Do), from
	/// the transformation matrices it sets (cm, q and Q).
	/// </summary>
	private static Dictionary<string, double[]> DrawnSizes(byte[] content)
	{
		Dictionary<string, double[]> sizes = new Dictionary<string, double[]>();
		Stack<double[]> saved = new Stack<double[]>();
		double[] ctm = { 1, 0, 0, 1 };
		List<string> operands = new List<string>();
		foreach (System.Text.RegularExpressions.Match token in System.Text.RegularExpressions.Regex.Matches(Encoding.ASCII.GetString(content), @"[^\s\[\]<>()/]+|/[^\s\[\]<>()/]+"))
		{
			string text = token.Value;
			if (text == "q")
			{
				saved.Push(ctm);
			}
			else if (text == "Q")
			{
				ctm = saved.Count > 0 ? saved.Pop() : ctm;
			}
			else if (text == "cm" && operands.Count >= 6)
			{
				double[] m = new double[4];
				for (int i = 0; i < 4; i++)
				{
					double.TryParse(operands[operands.Count - 6 + i], NumberStyles.Float, CultureInfo.InvariantCulture, out m[i]);
				}
				ctm = new[] { m[0] * ctm[0] + m[1] * ctm[2], m[0] * ctm[1] + m[1] * ctm[3], m[2] * ctm[0] + m[3] * ctm[2], m[2] * ctm[1] + m[3] * ctm[3] };
			}
			else if (text == "Do" && operands.Count > 0 && operands[operands.Count - 1].StartsWith("/"))
			{
				string name = operands[operands.Count - 1].Substring(1);
				double[] size;
				if (!sizes.TryGetValue(name, out size))
				{
					sizes[name] = size = new double[2];
				}
				size[0] = Math.Max(size[0], Math.Sqrt(ctm[0] * ctm[0] + ctm[1] * ctm[1]));
				size[1] = Math.Max(size[1], Math.Sqrt(ctm[2] * ctm[2] + ctm[3] * ctm[3]));
			}
			if (char.IsLetter(text[0]) || text[0] == '\'' || text[0] == '"')
			{
				operands.Clear();
			}
			else
			{
				operands.Add(text);
			}
		}
		return sizes;
	}

	/// <summary>
	/// Whether the colour space is DeviceRGB or an ICC-based one of three components.
	/// </summary>
	private static bool IsRgb(XrefTableReader source, object space)
	{
		List<object> array = space as List<object>;
		return "DeviceRGB".Equals(space) || (array != null && array.Count == 2 && "ICCBased".Equals(source.Resolve(array[0]))
			&& 3L.Equals(source.Get(source.Resolve(array[1]) as Dictionary<string, object>, "N")));
	}

	/// <summary>
	/// The largest sizes at which the loaded pages of each source document draw its objects (by
	/// object number), made on first use in a save.
	/// </summary>
	private Dictionary<XrefTableReader, Dictionary<long, double[]>> drawnImports;

	/// <summary>
	/// The data of an imported stream as the image settings want it: an 8-bit RGB image,
	/// stored plain, Flate-encoded or (only when it is to be made smaller) as JPEG, is resized to
	/// MaxImageSize dpi at the largest size the pages draw it (not one with a soft mask, which keeps
	/// the size of its image) and JPEG-encoded when JPEG compression is on, as CompressedImage does;
	/// <paramref name="entries"/> get its new size and filter. Any other stream is left as it is.
	/// </summary>
	private byte[] CompressedImport(XrefTableReader source, long original, Dictionary<string, object> entries, byte[] data)
	{
		Dictionary<string, object> image = source.GetObject(original) as Dictionary<string, object>;
		object filter = source.Get(image, "Filter");
		filter = filter is List<object> && ((List<object>)filter).Count == 1 ? source.Resolve(((List<object>)filter)[0]) : filter;
		bool isJpeg = "DCTDecode".Equals(filter);
		object width = source.Get(image, "Width"), height = source.Get(image, "Height");
		if ((!ImagesCompression && MaxImageSize <= 0) || !"Image".Equals(source.Get(image, "Subtype")) || !(width is long) || !(height is long)
			|| !IsRgb(source, source.Get(image, "ColorSpace")) || !8L.Equals(source.Get(image, "BitsPerComponent")) || entries.ContainsKey("Decode")
			|| (filter != null && !isJpeg && !"FlateDecode".Equals(filter)))
		{
			return data;
		}
		if (drawnImports == null)
		{
			drawnImports = new Dictionary<XrefTableReader, Dictionary<long, double[]>>();
		}
		Dictionary<long, double[]> sizes;
		if (!drawnImports.TryGetValue(source, out sizes))
		{
			drawnImports[source] = sizes = new Dictionary<long, double[]>();
			foreach (PageContent page in pages.FindAll(p => p.Source == source))
			{
				Dictionary<string, object> xobjects = source.Get(source.Resolve(page.Resources) as Dictionary<string, object>, "XObject") as Dictionary<string, object>;
				foreach (KeyValuePair<string, double[]> drawn in DrawnSizes(page.Content.ToArray()))
				{
					object reference = null;
					double[] size;
					if (xobjects != null && xobjects.TryGetValue(drawn.Key, out reference) && reference is IndirectObjectId)
					{
						long number = ((IndirectObjectId)reference).ObjectNumber;
						sizes[number] = sizes.TryGetValue(number, out size) ? new[] { Math.Max(size[0], drawn.Value[0]), Math.Max(size[1], drawn.Value[1]) } : drawn.Value;
					}
				}
			}
		}
		double[] shown;
		shown = entries.ContainsKey("SMask") || !sizes.TryGetValue(original, out shown) ? new double[2] : shown;
		PageContent.PageImage pixels = new PageContent.PageImage { Width = (int)(long)width, Height = (int)(long)height };
		if (isJpeg)
		{
			using (SkiaSharp.SKBitmap bitmap = SkiaSharp.SKBitmap.Decode(data))
			{
				if (bitmap == null || bitmap.Width != pixels.Width || bitmap.Height != pixels.Height)
				{
					return data;
				}
				pixels.Rgb = new byte[pixels.Width * pixels.Height * 3];
				SkiaSharp.SKColor[] colors = bitmap.Pixels;
				for (int i = 0; i < colors.Length; i++)
				{
					pixels.Rgb[i * 3] = colors[i].Red;
					pixels.Rgb[i * 3 + 1] = colors[i].Green;
					pixels.Rgb[i * 3 + 2] = colors[i].Blue;
				}
			}
		}
		else
		{
			pixels.Rgb = source.GetStreamData(image);
		}
		if (pixels.Rgb == null || pixels.Rgb.Length < pixels.Width * pixels.Height * 3)
		{
			return data;
		}
		byte[] jpeg;
		PageContent.PageImage result = CompressedImage(pixels, shown, out jpeg);
		bool resized = result.Width != pixels.Width;
		if (jpeg == null && !resized || isJpeg && !resized)
		{
			return data;
		}
		entries.Remove("DecodeParms");
		entries["Width"] = (long)result.Width;
		entries["Height"] = (long)result.Height;
		entries["Filter"] = jpeg != null ? "DCTDecode" : "FlateDecode";
		return jpeg ?? WriterState.Deflate(result.Rgb, PdfCompressionCode.Normal);
	}

	// ---- Outline (bookmarks): the items kept by AddOutlineItem and the writer of /Outlines ----

	/// <summary>
	/// The outline items handed to the document (action elements). They are kept only: an action
	/// keeps its dictionary to itself and carries no title, so the writer has nothing to write for them.
	/// </summary>
	private readonly List<ElementBase> outlineItems = new List<ElementBase>();

	/// <summary>
	/// Keeps the element among the document's outline items.
	/// </summary>
	internal void AddOutlineItem(ElementBase element)
	{
		ThrowIfClosed();
		outlineItems.Add(element);
	}

	/// <summary>
	/// Writes the bookmark tree (the outline root the document's Bookmarks collection fills) as the
	/// /Outlines dictionary and one outline item object per bookmark, and gives the catalog entry;
	/// empty without bookmarks.
	/// </summary>
	private string WriteOutlines(WriterState writer, Stream output, int[] pageObjects)
	{
		NativeBookmarkCollection root = IsOutputDocumentInUse() ? GetOutputDocument().GetOutlines() : GetUpdatedContentDocument().GetOutlines();
		if (root.GetCount() == 0)
		{
			return "";
		}
		int number = writer.ReserveObject();
		int[] ends = new int[2];
		int shown = WriteOutlineItems(writer, output, root, number, pageObjects, ends);
		writer.WriteObject(output, number, "<< /Type /Outlines /First " + ends[0] + " 0 R /Last " + ends[1] + " 0 R /Count " + shown + " >>");
		return " /Outlines " + number + " 0 R";
	}

	/// <summary>
	/// Writes the children of <paramref name="parent"/> (object <paramref name="parentNumber"/>) as
	/// outline items linked by /Prev and /Next, puts the first and last object numbers in
	/// <paramref name="ends"/> and gives the number of items shown when the parent is open. An item's
	/// /Count is that number for its own children, negative when the item is closed; /C is its colour,
	/// /F its style (italic 1, bold 2).
	/// </summary>
	private int WriteOutlineItems(WriterState writer, Stream output, NativeBookmarkCollection parent, int parentNumber, int[] pageObjects, int[] ends)
	{
		int count = parent.GetCount();
		int[] numbers = new int[count];
		for (int i = 0; i < count; i++)
		{
			numbers[i] = writer.ReserveObject();
		}
		int shown = 0;
		for (int i = 0; i < count; i++)
		{
			NodeLink item = parent[i];
			int[] kids = new int[2];
			int below = WriteOutlineItems(writer, output, item, numbers[i], pageObjects, kids);
			shown += 1 + (item.IsOpen ? below : 0);
			ColorValue color = item.GetColor();
			writer.WriteObject(output, numbers[i], "<< /Title " + writer.String(numbers[i], item.GetTitle() ?? "") + " /Parent " + parentNumber + " 0 R"
				+ (i > 0 ? " /Prev " + numbers[i - 1] + " 0 R" : "") + (i < count - 1 ? " /Next " + numbers[i + 1] + " 0 R" : "")
				+ (below > 0 ? " /First " + kids[0] + " 0 R /Last " + kids[1] + " 0 R /Count " + (item.IsOpen ? below : -below) : "")
				+ OutlineDestination(item.GetDestination(), pageObjects)
				+ (color.IsEmpty() ? "" : " /C [" + WriterState.Number(color.GetRed() / 255f) + " " + WriterState.Number(color.GetGreen() / 255f) + " " + WriterState.Number(color.GetBlue() / 255f) + "]")
				+ (item.GetStyle() == OutlineFontStyle.Regular ? "" : " /F " + (int)item.GetStyle()) + " >>");
		}
		if (count > 0)
		{
			ends[0] = numbers[0];
			ends[1] = numbers[count - 1];
		}
		return shown;
	}

	/// <summary>
	/// The /Dest entry of a destination on one of the document's pages: the page object and the
	/// view by fit mode (/XYZ left top zoom for a location, /Fit, /FitH top, /FitV left, /FitB,
	/// /FitBH top, /FitBV left). The location is measured from the top left corner of the page, PDF
	/// from the bottom left. Empty without a destination or when its page is not in the document.
	/// </summary>
	private string OutlineDestination(PageLayoutBuilder destination, int[] pageObjects)
	{
		int index = destination == null ? -1 : pages.FindIndex(page => page.GetPageObject() == destination.GetPage());
		if (index < 0)
		{
			return "";
		}
		string left = WriterState.Number(destination.GetLocation().GetX());
		string top = WriterState.Number(pages[index].Size.GetHeight() - destination.GetLocation().GetY());
		string view;
		switch (destination.GetFitMode())
		{
			case DestinationFit.FitToPage:
				view = "/Fit";
				break;
			case DestinationFit.FitH:
				view = "/FitH " + top;
				break;
			case DestinationFit.FitV:
				view = "/FitV " + left;
				break;
			case DestinationFit.FitB:
				view = "/FitB";
				break;
			case DestinationFit.FitBH:
				view = "/FitBH " + top;
				break;
			case DestinationFit.FitBV:
				view = "/FitBV " + left;
				break;
			default:
				view = "/XYZ " + left + " " + top + " " + WriterState.Number(destination.GetZoom());
				break;
		}
		return " /Dest [" + pageObjects[index] + " 0 R " + view + "]";
	}

	/// <summary>
	/// The catalog of the document appended last (read from its file, or the imported output
	/// document of an appended engine), for signature detection and the structure tree.
	/// </summary>
	private PropertyBag importedCatalog;

	/// <summary>
	/// The /AcroForm dictionaries of the appended documents, each with the reader holding it (a
	/// document appended twice lists its form once).
	/// </summary>
	private readonly List<KeyValuePair<XrefTableReader, object>> importedForms = new List<KeyValuePair<XrefTableReader, object>>();

	/// <summary>
	/// Keeps what a page read from a PDF carries besides its content: its object number there and
	/// its annotations (read in full, so that they stay when the file is closed), their named
	/// destinations written as the explicit ones they name.
	/// </summary>
	private static void ReadImportedPage(XrefTableReader reader, Dictionary<string, object> node, PageContent page, long number)
	{
		object annots;
		if (node.TryGetValue("Annots", out annots) && annots != null)
		{
			reader.Load(annots);
			foreach (object annot in reader.Resolve(annots) as List<object> ?? new List<object>())
			{
				Dictionary<string, object> link = reader.Resolve(annot) as Dictionary<string, object>, action = reader.Get(link, "A") as Dictionary<string, object>;
				ResolveNamedDestination(reader, link, "Dest");
				ResolveNamedDestination(reader, "GoTo".Equals(reader.Get(action, "S")) ? action : null, "D");
			}
			page.Source = reader;
			page.Annots = annots;
		}
		page.SourceNumber = number;
	}

	/// <summary>
	/// Replaces the destination under <paramref name="key"/> when it is a name or a string by the
	/// explicit destination that the document's /Dests (for a name) or /Names /Dests tree (for a
	/// string) gives for it; a name it does not hold stays.
	/// </summary>
	private static void ResolveNamedDestination(XrefTableReader reader, Dictionary<string, object> holder, string key)
	{
		object name = reader.Get(holder, key);
		Dictionary<string, object> root = reader.Get(reader.Trailer, "Root") as Dictionary<string, object>;
		object destination = name is string ? reader.Get(reader.Get(root, "Dests") as Dictionary<string, object>, (string)name)
			: name is byte[] ? FindName(reader, reader.Get(reader.Get(root, "Names") as Dictionary<string, object>, "Dests") as Dictionary<string, object>, (byte[])name) : null;
		destination = destination is Dictionary<string, object> ? reader.Get((Dictionary<string, object>)destination, "D") : destination;
		if (destination is List<object>)
		{
			reader.Load(destination);
			holder[key] = destination;
		}
	}

	/// <summary>
	/// The value a name tree (its /Names pairs and /Kids) holds for the string key; null when it
	/// holds none.
	/// </summary>
	private static object FindName(XrefTableReader reader, Dictionary<string, object> node, byte[] key)
	{
		List<object> names = reader.Get(node, "Names") as List<object> ?? new List<object>();
		for (int i = 0; i + 1 < names.Count; i += 2)
		{
			if (reader.Resolve(names[i]) is byte[] text && text.SequenceEqual(key))
			{
				return reader.Resolve(names[i + 1]);
			}
		}
		foreach (object kid in reader.Get(node, "Kids") as List<object> ?? new List<object>())
		{
			object value = FindName(reader, reader.Resolve(kid) as Dictionary<string, object>, key);
			if (value != null)
			{
				return value;
			}
		}
		return null;
	}

	/// <summary>
	/// Runs an appended document through signature detection and the structure tree, as an
	/// imported document is: the engine then knows whether it carried signatures and continues its
	/// tagging. A document read by <paramref name="reader"/> also hands over its form.
	/// </summary>
	private void ReadImportedCatalog(XrefTableReader reader, PropertyBag catalog)
	{
		if (reader != null)
		{
			object form;
			Dictionary<string, object> root = reader.Resolve(reader.Trailer == null ? null : reader.Get(reader.Trailer, "Root")) as Dictionary<string, object>;
			if (root != null && root.TryGetValue("AcroForm", out form) && reader.Resolve(form) is Dictionary<string, object>)
			{
				reader.Load(form);
				importedForms.Add(new KeyValuePair<XrefTableReader, object>(reader, form));
			}
			ReadImportedTree(reader, root);
		}
		if (catalog == null)
		{
			return;
		}
		importedCatalog = catalog;
		SetMaxStructId(PdfReader.Resolve(catalog.Get("Pages")) as PropertyBag);
		DetectSignatures();
		LoadStructureTree();
	}

	/// <summary>
	/// Points the original object numbers of the pages read from PDFs at the page objects they are
	/// written as, so that annotations (/P), destinations and form widgets refer to the new pages.
	/// </summary>
	private void MapImportedPages(Dictionary<XrefTableReader, Dictionary<long, int>> imported, int[] pageObjects)
	{
		for (int i = 0; i < pages.Count; i++)
		{
			PageContent page = pages[i];
			if (page.Source == null || page.SourceNumber == 0)
			{
				continue;
			}
			Dictionary<long, int> numbers;
			if (!imported.TryGetValue(page.Source, out numbers))
			{
				imported[page.Source] = numbers = new Dictionary<long, int>();
			}
			numbers[page.SourceNumber] = pageObjects[i];
		}
	}

	/// <summary>
	/// Writes the fields of the appended documents' forms and gives the catalog's /AcroForm entry:
	/// the /Fields of all of them, the other entries (/DR, /DA, /NeedAppearances, /SigFlags...) of
	/// the first; empty without a form.
	/// </summary>
	private string WriteForms(WriterState writer, Stream output, Dictionary<XrefTableReader, Dictionary<long, int>> imported, int catalog)
	{
		if (importedForms.Count == 0)
		{
			return "";
		}
		StringBuilder fields = new StringBuilder();
		string entries = null;
		foreach (KeyValuePair<XrefTableReader, object> form in importedForms)
		{
			Dictionary<string, object> others = new Dictionary<string, object>((Dictionary<string, object>)form.Key.Resolve(form.Value));
			string list = WriteImported(writer, output, form.Key, form.Key.Get(others, "Fields") as List<object> ?? new List<object>(), imported, catalog);
			fields.Append(fields.Length == 0 || list.Length == 2 ? "" : " ").Append(list, 1, list.Length - 2);
			others.Remove("Fields");
			if (entries == null)
			{
				entries = WriteImported(writer, output, form.Key, others, imported, catalog);
				entries = entries.Substring(2, entries.Length - 4);
			}
		}
		return " /AcroForm << /Fields [" + fields + "]" + entries + " >>";
	}

	/// <summary>
	/// The /Annots entry of a page read from a PDF, its annotations written as new objects; empty
	/// for a page without any.
	/// </summary>
	private string WriteAnnotations(WriterState writer, Stream output, PageContent page, Dictionary<XrefTableReader, Dictionary<long, int>> imported, int number)
	{
		if (page.Source == null || !(page.Source.Resolve(page.Annots) is List<object>))
		{
			return "";
		}
		return " /Annots " + WriteImported(writer, output, page.Source, page.Annots, imported, number);
	}

	// ---- Structure tree of an appended tagged document ----

	/// <summary>
	/// The structure trees (/StructTreeRoot) of the appended documents, each with the reader
	/// holding it (read in full, so that it stays when the file is closed).
	/// </summary>
	private readonly List<KeyValuePair<XrefTableReader, object>> importedTrees = new List<KeyValuePair<XrefTableReader, object>>();

	/// <summary>
	/// The appended document whose structure tree the save in progress writes (null for none).
	/// </summary>
	private XrefTableReader treeSource;

	private void ReadImportedTree(XrefTableReader reader, Dictionary<string, object> root)
	{
		object tree;
		if (root != null && root.TryGetValue("StructTreeRoot", out tree) && reader.Resolve(tree) is Dictionary<string, object>)
		{
			reader.Load(tree);
			importedTrees.Add(new KeyValuePair<XrefTableReader, object>(reader, tree));
		}
	}

	/// <summary>
	/// Writes the structure tree of the one appended tagged document the pages come from, as new
	/// objects (its page references pointing at the new pages), and gives the catalog's
	/// /StructTreeRoot and /MarkInfo entries. Empty when no such document is written, when pages
	/// of several tagged documents are (their marked-content numbers would collide) or when not
	/// every page of it is written once (the tree would name pages that are not there).
	/// </summary>
	private string WriteStructureTree(WriterState writer, Stream output, Dictionary<XrefTableReader, Dictionary<long, int>> imported, int catalog)
	{
		treeSource = null;
		object tree = null;
		foreach (KeyValuePair<XrefTableReader, object> item in importedTrees)
		{
			if (pages.Exists(page => page.Source == item.Key))
			{
				if (treeSource != null)
				{
					treeSource = null;
					return "";
				}
				treeSource = item.Key;
				tree = item.Value;
			}
		}
		if (treeSource == null)
		{
			return "";
		}
		List<long> numbers = pages.FindAll(page => page.Source == treeSource).ConvertAll(page => page.SourceNumber);
		object count = treeSource.Get(PageTree(treeSource), "Count");
		if (numbers.Contains(0) || new HashSet<long>(numbers).Count != numbers.Count || !(count is long) || (long)count != numbers.Count)
		{
			treeSource = null;
			return "";
		}
		string root = WriteImported(writer, output, treeSource, new List<object> { tree }, imported, catalog);
		return " /StructTreeRoot " + root.Substring(1, root.Length - 2) + " /MarkInfo << /Marked true >>";
	}

	/// <summary>
	/// The /StructParents entry of a page of the document whose structure tree is written: the
	/// key of its marked content in the tree's parent tree, as it was.
	/// </summary>
	private string StructParents(PageContent page)
	{
		Dictionary<string, object> original = treeSource == null || page.Source != treeSource ? null : treeSource.GetObject(page.SourceNumber) as Dictionary<string, object>;
		object key = original == null ? null : treeSource.Get(original, "StructParents");
		return key is long ? " /StructParents " + (long)key : "";
	}
}
