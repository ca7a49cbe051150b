/*
 * Tests of reading PDF files back through the public PdfDocument: page counts of a file and of a
 * stream, appending a document, a saved file or a stream (a 2-page converted document after three
 * pages: five pages, the appended ones keep their size and text), a linearized save counted again
 * (with an outline, checked by qpdf when installed; also encrypted, where it is reparsed with the
 * password), and the errors for what is not a PDF.
 * Below them, rules the reading rests on: attributes inherited in the page tree, a damaged
 * cross-reference offset, and decryption with a user or owner password.
 */
using System.Diagnostics;
using System.Text;
using SelectPdf.Universal;
using Tests;
using Xunit;

public class ReadingTests
{
	/// <summary>
	/// Every page is 300 by 400 with no margins and no content, so these pages add no text.
	/// </summary>
	private static PdfDocument Blank(int pages)
	{
		PdfDocument doc = new PdfDocument();
		for (int i = 0; i < pages; i++)
		{
			doc.AddPage(new PdfCustomPageSize(300, 400), PdfMargins.Empty, PdfPageOrientation.Portrait);
		}
		return doc;
	}

	/// <summary>
	/// Two pages of text converted from HTML at A5 size.
	/// </summary>
	private static PdfDocument Converted()
	{
		HtmlToPdf converter = new HtmlToPdf();
		converter.Options.ChromiumEnginePath = Tests.PublicConversionTests.EnginePath;
		converter.Options.PdfPageSize = PdfPageSize.A5;
		// The forced page break gives exactly two pages, each with one line.
		return converter.ConvertHtmlString("<p>Appended one</p><p style='page-break-before:always'>Appended two</p>");
	}

	private static void AssertAppended(PdfDocument target)
	{
		// Three blank pages plus two appended ones make five. Index 4 is the last appended page,
		// still A5 wide, about 420 points.
		Assert.Equal(5, target.Pages.Count);
		Assert.Equal(420f, target.Pages[4].PageSize.Width, 0.5f);
		byte[] saved = target.Save();
		// Counting from the saved bytes checks that the written page tree holds all five pages,
		// not only the in-memory list.
		Assert.Equal(5, PdfDocument.GetPagesCount(new MemoryStream(saved)));
		// Only the appended pages carry text, and spaces are removed before comparing, so the test
		// does not depend on how the spaces are extracted.
		Assert.Equal("AppendedoneAppendedtwo", PdfText.Extract(saved).Replace(" ", ""));
	}

	[Fact]
	public void CountsPagesOfFile()
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, Blank(3).Save());
		Assert.Equal(3, PdfDocument.GetPagesCount(file));
		File.Delete(file);
	}

	[Fact]
	public void CountsPagesOfStream()
	{
		Assert.Equal(2, PdfDocument.GetPagesCount(new MemoryStream(Blank(2).Save())));
	}

	[Fact]
	public void AppendsDocument()
	{
		PdfDocument target = Blank(3);
		target.Append(Converted());
		AssertAppended(target);
	}

	[Fact]
	public void AppendsFile()
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, Converted().Save());
		PdfDocument target = Blank(3);
		target.Append(file);
		File.Delete(file);
		AssertAppended(target);
	}

	[Fact]
	public void AppendsStream()
	{
		PdfDocument target = Blank(3);
		target.Append(new MemoryStream(Converted().Save()));
		AssertAppended(target);
	}

	[Fact]
	public void ConvertedDocumentSavesAppendedPages()
	{
		PdfDocument target = Converted();
		target.Append(new MemoryStream(Blank(1).Save()));
		Assert.Equal(3, PdfDocument.GetPagesCount(new MemoryStream(target.Save())));
	}

	[Fact]
	public void LinearizedSaveCountsAgain()
	{
		PdfDocument doc = Blank(3);
		doc.AddBookmark("Third", new PdfDestination(doc.Pages[2]));
		doc.Linearize = true;
		byte[] saved = doc.Save();
		// /L must equal the length of the whole file; the dictionary has to sit within the first
		// 200 bytes.
		Assert.Contains("/Linearized 1 /L " + saved.Length + " ", Encoding.Latin1.GetString(saved, 0, 200));
		Assert.Equal(3, PdfDocument.GetPagesCount(new MemoryStream(saved)));
		// Checked only where qpdf is installed at that path; elsewhere this part is skipped.
		if (File.Exists("/usr/bin/qpdf"))
		{
			// The hint tables (pages, shared objects, outlines) as a reader checks them.
			string file = Path.GetTempFileName();
			File.WriteAllBytes(file, saved);
			using Process qpdf = Process.Start(new ProcessStartInfo("qpdf", "--check-linearization " + file) { RedirectStandardOutput = true, RedirectStandardError = true });
			string report = qpdf.StandardOutput.ReadToEnd() + qpdf.StandardError.ReadToEnd();
			qpdf.WaitForExit();
			File.Delete(file);
			// An exit code of 0 means the linearization check passed; the joined output becomes
			// the failure message.
			Assert.True(qpdf.ExitCode == 0, report);
		}
	}

	[Fact]
	public void LinearizedSaveOfEncryptedDocumentUsesItsPassword()
	{
		PdfDocument doc = Blank(2);
		doc.Security.UserPassword = "usr";
		doc.Security.OwnerPassword = "own";
		doc.Linearize = true;
		MemoryStream output = new MemoryStream();
		doc.Save(output);
		XrefTableReader reader = new XrefTableReader(new MemoryStream(output.ToArray()));
		// Reading back needs the user password, because the linearized file must stay encrypted
		// and still parse.
		reader.ReadDocument("usr");
		Assert.Contains("/Linearized 1 ", Encoding.Latin1.GetString(output.ToArray(), 0, 200));
		Assert.NotNull(reader.Get(reader.Trailer, "Encrypt"));
	}

	[Fact]
	public void NotAPdfGivesError()
	{
		MemoryStream text = new MemoryStream(Encoding.ASCII.GetBytes("hello, world"));
		Assert.Throws<FontException>(() => PdfDocument.GetPagesCount(text));
		PdfDocument doc = Blank(1);
		// The failed append must leave the document with its one page.
		Assert.Throws<FontException>(() => doc.Append(text));
		Assert.Equal(1, doc.Pages.Count);
		// The cast picks the PdfDocument overload of Append; a bare null could match more than one
		// overload.
		Assert.Throws<ArgumentNullException>(() => doc.Append((PdfDocument)null));
	}

	[Fact]
	public void AppendKeepsInheritedResources()
	{
		// The Resources sit only on the Pages node, so the page gets its font by inheritance in
		// the page tree.
		string[] objects = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 /Resources << /Font << /F1 4 0 R >> >> >>",
			"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] >>", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
		StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
		StringBuilder xref = new StringBuilder("xref\n0 5\n0000000000 65535 f\r\n");
		for (int i = 0; i < objects.Length; i++)
		{
			// Each offset is taken before its object is appended. Entries are 10 digits, a space,
			// a 5-digit generation, " n" and CRLF, which makes the 20-byte entries a
			// cross-reference table needs.
			xref.Append(pdf.Length.ToString("D10")).Append(" 00000 n\r\n");
			pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
		}
		// startxref gets the length written before the table, which is the offset of "xref".
		// Character counts equal byte counts here because everything is ASCII.
		string file = pdf.ToString() + xref + "trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n";
		PdfDocument target = Blank(1);
		target.Append(new MemoryStream(Encoding.ASCII.GetBytes(file)));
		XrefTableReader reader = new XrefTableReader(new MemoryStream(target.Save()));
		reader.ReadDocument(null);
		// Kids[1] is the appended page, after the blank one at index 0.
		Dictionary<string, object> page = reader.Resolve(((List<object>)reader.Get(reader.Get(reader.Get(reader.Trailer, "Root") as Dictionary<string, object>, "Pages") as Dictionary<string, object>, "Kids"))[1]) as Dictionary<string, object>;
		// The font has to be found on the page's own Resources: the target's Pages node lacks
		// them, so appending must carry the inherited dictionary down to the page.
		Dictionary<string, object> font = reader.Get(reader.Get(reader.Get(page, "Resources") as Dictionary<string, object>, "Font") as Dictionary<string, object>, "F1") as Dictionary<string, object>;
		Assert.Equal("Helvetica", reader.Get(font, "BaseFont"));
	}

	[Fact]
	public void CountsPagesWithBrokenCrossReference()
	{
		string pdf = Encoding.Latin1.GetString(Blank(3).Save());
		// 10 is the length of "startxref\n", so the cut keeps the keyword and replaces only the
		// offset. The reader must still find all three pages with an offset that points to the
		// wrong place.
		int start = pdf.LastIndexOf("startxref\n") + 10;
		pdf = pdf.Substring(0, start) + "17\n%%EOF\n";
		Assert.Equal(3, PdfDocument.GetPagesCount(new MemoryStream(Encoding.Latin1.GetBytes(pdf))));
	}

	/// <summary>
	/// A one-page PDF encrypted by the standard security handler, its content stream "0 0 m 7 7 l S".
	/// </summary>
	private static byte[] Encrypted(int revision, bool aes, string user, string owner)
	{
		// For revisions below 5 the ID is an input to the file key, so it has to match the ID
		// written in the trailer.
		byte[] id = Encoding.ASCII.GetBytes("0123456789abcdef");
		int p = -4;
		byte[] key; string enc;
		if (revision >= 5)
		{
			// A fixed seed makes the 32-byte file key the same on every run.
			key = new byte[32]; new Random(1).NextBytes(key);
			byte[] vs = new byte[8], ks = new byte[8], vs2 = new byte[8], ks2 = new byte[8];
			StandardSecurity.UserValues(StandardSecurity.Utf8Password(user), key, vs, ks, revision, out byte[] u, out byte[] ue);
			// The owner values are computed after the user values, because they take U as an
			// input.
			StandardSecurity.OwnerValues(StandardSecurity.Utf8Password(owner), key, vs2, ks2, u, revision, out byte[] o, out byte[] oe);
			enc = "<< /Filter /Standard /V 5 /R " + revision + " /Length 256 /CF << /StdCF << /CFM /AESV3 >> >> /StmF /StdCF /StrF /StdCF /P " + p
				+ " /O <" + Convert.ToHexString(o) + "> /U <" + Convert.ToHexString(u) + "> /OE <" + Convert.ToHexString(oe) + "> /UE <" + Convert.ToHexString(ue) + "> >>";
		}
		else
		{
			byte[] o = StandardSecurity.OwnerValue(owner, user, revision, 16, StandardSecurity.Padding);
			// A 16-byte key, matching /Length 128. O is computed first, because the file key
			// depends on it, and U depends on the key.
			key = StandardSecurity.FileKey(StandardSecurity.PadPassword(user, StandardSecurity.Padding), o, p, id, revision, 16, true);
			byte[] u = StandardSecurity.UserValue(key, id, revision, StandardSecurity.Padding);
			enc = "<< /Filter /Standard /V " + (aes ? 4 : 2) + " /R " + revision + " /Length 128" + (aes ? " /CF << /StdCF << /CFM /AESV2 >> >> /StmF /StdCF /StrF /StdCF" : "") + " /P " + p
				+ " /O <" + Convert.ToHexString(o) + "> /U <" + Convert.ToHexString(u) + "> >>";
		}
		// The object key is made for object 4, generation 0; it must match the number the content
		// stream is written under below, or decryption yields garbage.
		byte[] content = StandardSecurity.Encrypt(StandardSecurity.ObjectKey(key, 4, 0, aes, revision), Encoding.ASCII.GetBytes("0 0 m 7 7 l S"), aes);
		var ms = new MemoryStream(); var off = new List<long>();
		void W(string s) { var b = Encoding.Latin1.GetBytes(s); ms.Write(b); }
		W("%PDF-1.7\n");
		// Each position is recorded before the object is written, giving the cross-reference
		// offsets for objects 1 to 5 in order.
		off.Add(ms.Position); W("1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
		off.Add(ms.Position); W("2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 /MediaBox [0 0 200 100] >> endobj\n");
		off.Add(ms.Position); W("3 0 obj << /Type /Page /Parent 2 0 R /Contents 4 0 R >> endobj\n");
		// /Length is the length of the encrypted bytes, not of the 13-byte plain text.
		off.Add(ms.Position); W("4 0 obj << /Length " + content.Length + " >> stream\n"); ms.Write(content); W("\nendstream endobj\n");
		off.Add(ms.Position); W("5 0 obj " + enc + " endobj\n");
		// x is the offset of the table, which startxref points to.
		long x = ms.Position; W("xref\n0 6\n0000000000 65535 f\r\n");
		foreach (long o in off) W(o.ToString("D10") + " 00000 n\r\n");
		W("trailer << /Size 6 /Root 1 0 R /Encrypt 5 0 R /ID [<" + Convert.ToHexString(id) + "> <" + Convert.ToHexString(id) + ">] >>\nstartxref\n" + x + "\n%%EOF\n");
		return ms.ToArray();
	}

	[Theory]
	[InlineData(3, false)]
	[InlineData(4, true)]
	[InlineData(6, true)]
	public void DecryptsWithUserOrOwnerPassword(int revision, bool aes)
	{
		byte[] pdf = Encrypted(revision, aes, "usr", "own");
		// A password that matches neither entry must be refused before any object is read.
		Assert.Throws<UnauthorizedAccessException>(() => new XrefTableReader(new MemoryStream(pdf)).ReadDocument("bad"));
		foreach (string password in new[] { "usr", "own" })
		{
			XrefTableReader reader = new XrefTableReader(new MemoryStream(pdf));
			reader.ReadDocument(password);
			Dictionary<string, object> page = reader.GetObject(3) as Dictionary<string, object>;
			// The content stream decrypts to the same plain text with either password.
			Assert.Equal("0 0 m 7 7 l S", Encoding.ASCII.GetString(reader.GetStreamData(reader.Get(page, "Contents") as Dictionary<string, object>)));
		}
	}
}
