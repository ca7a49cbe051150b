/*
 * Tests of what an appended PDF brings along besides its pages' content: its annotations and form
 * fields (written with the new pages, their page references pointing at them), and its catalog run
 * through signature detection and the structure tree.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using SelectPdf.Universal;
using Xunit;

public class ImportedDocumentTests
{
	/// <summary>
	/// A one-page PDF (no cross-reference table: the reader rebuilds it) with a text field widget
	/// and a link to its page; <paramref name="form"/> is added to its form, <paramref name="catalog"/>
	/// to its catalog.
	/// </summary>
	private static MemoryStream FormPdf(string form, string catalog)
	{
		return new MemoryStream(Encoding.ASCII.GetBytes("%PDF-1.7\n"
			+ "1 0 obj\n<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [5 0 R] /DA (/Helv 0 Tf 0 g)" + form + " >>" + catalog + " >>\nendobj\n"
			+ "2 0 obj\n<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n"
			+ "3 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 200] /Resources << >> /Contents 4 0 R /Annots [5 0 R 6 0 R] >>\nendobj\n"
			+ "4 0 obj\n<< /Length 5 >>\nstream\n0 0 m\nendstream\nendobj\n"
			+ "5 0 obj\n<< /Type /Annot /Subtype /Widget /FT /Tx /T (name) /V (Alice) /Rect [10 10 110 30] /P 3 0 R >>\nendobj\n"
			+ "6 0 obj\n<< /Type /Annot /Subtype /Link /Rect [10 50 110 70] /Dest [3 0 R /Fit] >>\nendobj\n"
			+ "7 0 obj\n<< /Type /StructTreeRoot /ParentTreeNextKey 7 >>\nendobj\n"
			+ "trailer\n<< /Root 1 0 R /Size 8 >>\n%%EOF\n"));
	}

	[Fact]
	public void AppendedPageKeepsItsAnnotationsAndFields()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		doc.Append(FormPdf("", ""));
		doc.Append(FormPdf("", ""));
		XrefTableReader saved = new XrefTableReader(new MemoryStream(doc.Save()));
		saved.ReadDocument(null);
		Dictionary<string, object> root = (Dictionary<string, object>)saved.Get(saved.Trailer, "Root");
		List<object> kids = (List<object>)saved.Get((Dictionary<string, object>)saved.Get(root, "Pages"), "Kids");
		object appended = kids[1];
		Dictionary<string, object> page = (Dictionary<string, object>)saved.Resolve(appended);
		List<object> annots = (List<object>)saved.Get(page, "Annots");
		Dictionary<string, object> form = (Dictionary<string, object>)saved.Get(root, "AcroForm");
		Dictionary<string, object> field = (Dictionary<string, object>)saved.Resolve(((List<object>)saved.Get(form, "Fields"))[0]);
		Assert.Equal(2, annots.Count);
		Assert.Same(field, saved.Resolve(annots[0]));
		Assert.Equal("name", Encoding.ASCII.GetString((byte[])field["T"]));
		Assert.Same(page, saved.Get(field, "P"));
		Assert.Same(page, saved.Resolve(((List<object>)saved.Get((Dictionary<string, object>)saved.Resolve(annots[1]), "Dest"))[0]));
		Assert.NotNull(saved.Get(form, "DA"));
		// The second appended form's field is listed too, on the third page.
		List<object> fields = (List<object>)saved.Get(form, "Fields");
		Assert.Equal(2, fields.Count);
		Assert.Same(saved.Resolve(kids[2]), saved.Get((Dictionary<string, object>)saved.Resolve(fields[1]), "P"));
	}

	[Fact]
	public void DocumentAppendedTwiceListsItsFieldOnce()
	{
		PdfDocument source = new PdfDocument();
		source.Append(FormPdf("", ""));
		PdfDocument doc = new PdfDocument();
		doc.Append(source);
		doc.Append(source);
		XrefTableReader saved = new XrefTableReader(new MemoryStream(doc.Save()));
		saved.ReadDocument(null);
		Dictionary<string, object> form = (Dictionary<string, object>)saved.Get((Dictionary<string, object>)saved.Get(saved.Trailer, "Root"), "AcroForm");
		Assert.Single((List<object>)saved.Get(form, "Fields"));
	}

	[Fact]
	public void AppendReadsSignaturesAndStructureTreeOfTheAppendedDocument()
	{
		PdfDocument doc = new PdfDocument(PdfStandard.Full);
		doc.Append(new MemoryStream(new PdfDocument().Save()));
		Assert.False(doc.impl.HasSignatures());
		Assert.False(doc.impl.IsCreateTaggedPdf());
		doc.Append(FormPdf("", " /StructTreeRoot 7 0 R"));
		Assert.False(doc.impl.HasSignatures());
		Assert.True(doc.impl.IsCreateTaggedPdf());
		PdfDocument signed = new PdfDocument();
		signed.Append(FormPdf(" /SigFlags 3", ""));
		PdfDocument target = new PdfDocument(PdfStandard.PdfA);
		target.Append(signed);
		Assert.True(target.impl.HasSignatures());
	}

	/// <summary>
	/// A one-page tagged PDF: its page's marked content 0 belongs to a paragraph element of a
	/// Document element (the parent tree maps the page's /StructParents 0 to it).
	/// </summary>
	private static MemoryStream TaggedPdf()
	{
		return new MemoryStream(Encoding.ASCII.GetBytes("%PDF-1.7\n"
			+ "1 0 obj\n<< /Type /Catalog /Pages 2 0 R /StructTreeRoot 5 0 R /MarkInfo << /Marked true >> >>\nendobj\n"
			+ "2 0 obj\n<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n"
			+ "3 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 200] /Resources << >> /Contents 4 0 R /StructParents 0 >>\nendobj\n"
			+ "4 0 obj\n<< /Length 25 >>\nstream\n/P << /MCID 0 >> BDC EMC\nendstream\nendobj\n"
			+ "5 0 obj\n<< /Type /StructTreeRoot /K 6 0 R /ParentTree 8 0 R /ParentTreeNextKey 1 >>\nendobj\n"
			+ "6 0 obj\n<< /Type /StructElem /S /Document /P 5 0 R /K [7 0 R] >>\nendobj\n"
			+ "7 0 obj\n<< /Type /StructElem /S /P /P 6 0 R /Pg 3 0 R /K 0 >>\nendobj\n"
			+ "8 0 obj\n<< /Nums [0 [7 0 R]] >>\nendobj\n"
			+ "trailer\n<< /Root 1 0 R /Size 9 >>\n%%EOF\n"));
	}

	[Fact]
	public void AppendedTaggedDocumentIsSavedWithItsStructureTree()
	{
		PdfDocument doc = new PdfDocument();
		doc.AddPage();
		doc.Append(TaggedPdf());
		XrefTableReader saved = new XrefTableReader(new MemoryStream(doc.Save()));
		saved.ReadDocument(null);
		Dictionary<string, object> root = (Dictionary<string, object>)saved.Get(saved.Trailer, "Root");
		Dictionary<string, object> tree = (Dictionary<string, object>)saved.Get(root, "StructTreeRoot");
		Dictionary<string, object> document = (Dictionary<string, object>)saved.Get(tree, "K");
		Dictionary<string, object> paragraph = (Dictionary<string, object>)saved.Resolve(((List<object>)saved.Get(document, "K"))[0]);
		Dictionary<string, object> page = (Dictionary<string, object>)saved.Resolve(((List<object>)saved.Get((Dictionary<string, object>)saved.Get(root, "Pages"), "Kids"))[1]);
		Assert.Same(tree, saved.Get(document, "P"));
		Assert.Same(page, saved.Get(paragraph, "Pg"));
		Assert.Equal(0L, saved.Get(page, "StructParents"));
		Assert.Same(paragraph, saved.Resolve(((List<object>)((List<object>)saved.Get((Dictionary<string, object>)saved.Get(tree, "ParentTree"), "Nums"))[1])[0]));
		Assert.Equal(true, saved.Get((Dictionary<string, object>)saved.Get(root, "MarkInfo"), "Marked"));
		// Appended twice, the tree would name only one copy of its page: none is written.
		PdfDocument twice = new PdfDocument();
		twice.Append(doc);
		twice.Append(doc);
		saved = new XrefTableReader(new MemoryStream(twice.Save()));
		saved.ReadDocument(null);
		Assert.Null(saved.Get((Dictionary<string, object>)saved.Get(saved.Trailer, "Root"), "StructTreeRoot"));
	}
}
