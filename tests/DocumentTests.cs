/*
 * Tests of the document engine's PDF writer, read back from the saved bytes: cross-reference
 * offsets and Flate streams that a reader can follow. (The page jobs are tested through the public
 * PdfDocument in PublicDocumentTests.)
 */
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using SelectPdf.Universal;
using Xunit;

namespace Tests;

public class DocumentTests
{
	/// <summary>
	/// Each test starts from an engine that is reset before its first page is added.
	/// </summary>
	private static DocumentEngine NewEngine()
	{
		DocumentEngine engine = new DocumentEngine(new object(), DefaultValues.SdkPro);
		engine.Reset();
		return engine;
	}

	private static string Text(byte[] pdf)
	{
		return Encoding.Latin1.GetString(pdf);
	}

	[Fact]
	public void CrossReferenceTableOffsetsPointAtTheirObjects()
	{
		DocumentEngine engine = NewEngine();
		// At the PDF/A level the assertions expect a 1.4 header and a classic cross-reference
		// table.
		engine.InitializeWithLevel(PdfStandardCode.PdfA, false);
		engine.InsertPage(-1, null, null, null);
		string pdf = Text(engine.ToBytes());
		Assert.StartsWith("%PDF-1.4", pdf);
		int start = int.Parse(Regex.Match(pdf, @"startxref\n(\d+)").Groups[1].Value);
		// There are six entries: entry 0 is the free head of the list, followed by one row for
		// each of the five objects.
		Assert.StartsWith("xref\n0 6\n", pdf.Substring(start));
		MatchCollection rows = Regex.Matches(pdf.Substring(start), @"(\d{10}) 00000 n");
		Assert.Equal(5, rows.Count);
		for (int i = 0; i < rows.Count; i++)
		{
			// Each row's ten-digit offset must land exactly on the "N 0 obj" line of object N, in
			// order from 1.
			Assert.StartsWith((i + 1) + " 0 obj", pdf.Substring(int.Parse(rows[i].Groups[1].Value)));
		}
	}

	[Fact]
	public void CrossReferenceStreamAndContentInflate()
	{
		DocumentEngine engine = NewEngine();
		byte[] content = Encoding.ASCII.GetBytes("0 0 m 100 100 l S");
		engine.InsertPage(-1, null, null, null).Content.Write(content, 0, content.Length);
		byte[] bytes = engine.ToBytes();
		string pdf = Text(bytes);
		int start = int.Parse(Regex.Match(pdf, @"startxref\n(\d+)").Groups[1].Value);
		// Here the writer emits a cross-reference stream as object 6, and /W [1 4 2] gives each
		// entry a 1-byte type, a 4-byte offset and a 2-byte generation field.
		Assert.Matches(@"^6 0 obj\n<< /Type /XRef /Size 7 /W \[1 4 2\]", pdf.Substring(start));
		Match stream = Regex.Match(pdf, @"5 0 obj\n<< /Filter /FlateDecode /Length (\d+) >>\nstream\n");
		Assert.True(stream.Success);
		using ZLibStream inflate = new ZLibStream(new MemoryStream(bytes, stream.Index + stream.Length, int.Parse(stream.Groups[1].Value)), CompressionMode.Decompress);
		MemoryStream plain = new MemoryStream();
		inflate.CopyTo(plain);
		Assert.Equal(content, plain.ToArray());
	}
}
