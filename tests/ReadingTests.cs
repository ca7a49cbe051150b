/*
 * Tests of reading PDF files back: page counts of a file and of a stream, appending a document,
 * a saved file or a stream to another one, decryption with a user or owner password, and the
 * error for a file that is not a PDF. They run through the document engine until the public
 * PdfDocument class compiles.
 */
using System.Text;
using Xunit;

public class ReadingTests
{
	private static LocaleVariants NewDocument(int pages, float width, string text)
	{
		LocaleVariants document = new LocaleVariants(null, DefaultValues.SdkPro);
		document.Reset();
		for (int i = 0; i < pages; i++)
		{
			PageContent page = document.InsertPage(-1, new AssetIndex(width, 400f), null, null);
			byte[] content = Encoding.ASCII.GetBytes(text + " " + i);
			page.Content.Write(content, 0, content.Length);
		}
		return document;
	}

	private static void AssertAppended(LocaleVariants target)
	{
		Assert.Equal(5, target.GetPageCount());
		Assert.Equal(500f, target.GetPage(4).Size.GetWidth());
		Assert.StartsWith("2 2 l 1", Encoding.ASCII.GetString(target.GetPage(4).Content.ToArray()));
		Assert.Equal(5, LocaleVariants.CountPagesInStream(new MemoryStream(target.ToBytes()), DefaultValues.SdkPro));
	}

	[Fact]
	public void CountsPagesOfFile()
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, NewDocument(3, 300f, "0 0 m").ToBytes());
		Assert.Equal(3, LocaleVariants.CountPagesInFile(file, DefaultValues.SdkPro));
		File.Delete(file);
	}

	[Fact]
	public void CountsPagesOfStream()
	{
		Assert.Equal(2, LocaleVariants.CountPagesInStream(new MemoryStream(NewDocument(2, 300f, "0 0 m").ToBytes()), DefaultValues.SdkPro));
	}

	[Fact]
	public void AppendsDocument()
	{
		LocaleVariants target = NewDocument(3, 300f, "1 1 m");
		target.Merge(NewDocument(2, 500f, "2 2 l"));
		AssertAppended(target);
	}

	[Fact]
	public void AppendsFile()
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, NewDocument(2, 500f, "2 2 l").ToBytes());
		LocaleVariants target = NewDocument(3, 300f, "1 1 m");
		target.LoadFileBytes(file);
		File.Delete(file);
		AssertAppended(target);
	}

	[Fact]
	public void AppendsStream()
	{
		LocaleVariants target = NewDocument(3, 300f, "1 1 m");
		target.LoadFromStreamBytes(new MemoryStream(NewDocument(2, 500f, "2 2 l").ToBytes()));
		AssertAppended(target);
	}

	[Fact]
	public void AppendKeepsResources()
	{
		string[] objects = { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 /Resources << /Font << /F1 4 0 R >> >> >>",
			"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] >>", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
		StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
		StringBuilder xref = new StringBuilder("xref\n0 5\n0000000000 65535 f\r\n");
		for (int i = 0; i < objects.Length; i++)
		{
			xref.Append(pdf.Length.ToString("D10")).Append(" 00000 n\r\n");
			pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
		}
		string file = pdf.ToString() + xref + "trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n";
		LocaleVariants target = NewDocument(1, 300f, "1 1 m");
		target.LoadFromStreamBytes(new MemoryStream(Encoding.ASCII.GetBytes(file)));
		XrefTableReader reader = new XrefTableReader(new MemoryStream(target.ToBytes()));
		reader.ReadDocument(null);
		Dictionary<string, object> page = reader.Resolve(((List<object>)reader.Get(reader.Get(reader.Get(reader.Trailer, "Root") as Dictionary<string, object>, "Pages") as Dictionary<string, object>, "Kids"))[1]) as Dictionary<string, object>;
		Dictionary<string, object> font = reader.Get(reader.Get(reader.Get(page, "Resources") as Dictionary<string, object>, "Font") as Dictionary<string, object>, "F1") as Dictionary<string, object>;
		Assert.Equal("Helvetica", reader.Get(font, "BaseFont"));
	}

	[Fact]
	public void LinearizedSaveCountsAgain()
	{
		XrefTableReader reader = new XrefTableReader(new MemoryStream(NewDocument(3, 300f, "1 1 m").ToBytes()));
		reader.ReadDocument(null);
		byte[] linearized = Linearizer.Linearize(reader);
		Assert.Contains("/Linearized 1 /L " + linearized.Length + " ", Encoding.ASCII.GetString(linearized));
		Assert.Equal(3, LocaleVariants.CountPagesInStream(new MemoryStream(linearized), DefaultValues.SdkPro));
	}

	[Fact]
	public void CountsPagesWithBrokenCrossReference()
	{
		string pdf = Encoding.Latin1.GetString(NewDocument(3, 300f, "0 0 m").ToBytes());
		int start = pdf.LastIndexOf("startxref\n") + 10;
		pdf = pdf.Substring(0, start) + "17\n%%EOF\n";
		Assert.Equal(3, LocaleVariants.CountPagesInStream(new MemoryStream(Encoding.Latin1.GetBytes(pdf)), DefaultValues.SdkPro));
	}

	[Fact]
	public void NotAPdfGivesError()
	{
		Assert.Throws<FontException>(() => LocaleVariants.CountPagesInStream(new MemoryStream(Encoding.ASCII.GetBytes("hello, world")), DefaultValues.SdkPro));
	}

	/// <summary>
	/// A one-page PDF encrypted by the standard security handler, its content stream "0 0 m 7 7 l S".
	/// </summary>
	private static byte[] Encrypted(int revision, bool aes, string user, string owner)
	{
		byte[] id = Encoding.ASCII.GetBytes("0123456789abcdef");
		int p = -4;
		byte[] key; string enc;
		if (revision >= 5)
		{
			key = new byte[32]; new Random(1).NextBytes(key);
			byte[] vs = new byte[8], ks = new byte[8], vs2 = new byte[8], ks2 = new byte[8];
			StandardSecurity.UserValues(StandardSecurity.Utf8Password(user), key, vs, ks, revision, out byte[] u, out byte[] ue);
			StandardSecurity.OwnerValues(StandardSecurity.Utf8Password(owner), key, vs2, ks2, u, revision, out byte[] o, out byte[] oe);
			enc = "<< /Filter /Standard /V 5 /R " + revision + " /Length 256 /CF << /StdCF << /CFM /AESV3 >> >> /StmF /StdCF /StrF /StdCF /P " + p
				+ " /O <" + Convert.ToHexString(o) + "> /U <" + Convert.ToHexString(u) + "> /OE <" + Convert.ToHexString(oe) + "> /UE <" + Convert.ToHexString(ue) + "> >>";
		}
		else
		{
			byte[] o = StandardSecurity.OwnerValue(owner, user, revision, 16, StandardSecurity.Padding);
			key = StandardSecurity.FileKey(StandardSecurity.PadPassword(user, StandardSecurity.Padding), o, p, id, revision, 16, true);
			byte[] u = StandardSecurity.UserValue(key, id, revision, StandardSecurity.Padding);
			enc = "<< /Filter /Standard /V " + (aes ? 4 : 2) + " /R " + revision + " /Length 128" + (aes ? " /CF << /StdCF << /CFM /AESV2 >> >> /StmF /StdCF /StrF /StdCF" : "") + " /P " + p
				+ " /O <" + Convert.ToHexString(o) + "> /U <" + Convert.ToHexString(u) + "> >>";
		}
		byte[] content = StandardSecurity.Encrypt(StandardSecurity.ObjectKey(key, 4, 0, aes, revision), Encoding.ASCII.GetBytes("0 0 m 7 7 l S"), aes);
		var ms = new MemoryStream(); var off = new List<long>();
		void W(string s) { var b = Encoding.Latin1.GetBytes(s); ms.Write(b); }
		W("%PDF-1.7\n");
		off.Add(ms.Position); W("1 0 obj << /Type /Catalog /Pages 2 0 R >> endobj\n");
		off.Add(ms.Position); W("2 0 obj << /Type /Pages /Kids [3 0 R] /Count 1 /MediaBox [0 0 200 100] >> endobj\n");
		off.Add(ms.Position); W("3 0 obj << /Type /Page /Parent 2 0 R /Contents 4 0 R >> endobj\n");
		off.Add(ms.Position); W("4 0 obj << /Length " + content.Length + " >> stream\n"); ms.Write(content); W("\nendstream endobj\n");
		off.Add(ms.Position); W("5 0 obj " + enc + " endobj\n");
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
		Assert.Throws<UnauthorizedAccessException>(() => new XrefTableReader(new MemoryStream(pdf)).ReadDocument("bad"));
		foreach (string password in new[] { "usr", "own" })
		{
			XrefTableReader reader = new XrefTableReader(new MemoryStream(pdf));
			reader.ReadDocument(password);
			Dictionary<string, object> page = reader.GetObject(3) as Dictionary<string, object>;
			Assert.Equal("0 0 m 7 7 l S", Encoding.ASCII.GetString(reader.GetStreamData(reader.Get(page, "Contents") as Dictionary<string, object>)));
		}
	}
}
