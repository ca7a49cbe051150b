/*
 * Tests of reading PDF files back: page counts of a file and of a stream, appending a saved
 * document (from a file or a stream) to another one, and the error for a file that is not a PDF.
 * They run through the document engine until the public PdfDocument class compiles.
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

	[Fact]
	public void CountsPagesOfFileAndStream()
	{
		byte[] pdf = NewDocument(3, 300f, "0 0 m").ToBytes();
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, pdf);
		Assert.Equal(3, LocaleVariants.CountPagesInFile(file, DefaultValues.SdkPro));
		Assert.Equal(3, LocaleVariants.CountPagesInStream(new MemoryStream(pdf), DefaultValues.SdkPro));
		File.Delete(file);
	}

	[Fact]
	public void AppendsSavedDocumentKeepingSizeAndContent()
	{
		LocaleVariants target = NewDocument(3, 300f, "1 1 m");
		byte[] saved = NewDocument(2, 500f, "2 2 l").ToBytes();
		target.LoadFromStreamBytes(new MemoryStream(saved));
		Assert.Equal(5, target.GetPageCount());
		Assert.Equal(500f, target.GetPage(4).Size.GetWidth());
		Assert.StartsWith("2 2 l 1", Encoding.ASCII.GetString(target.GetPage(4).Content.ToArray()));
		Assert.Equal(5, LocaleVariants.CountPagesInStream(new MemoryStream(target.ToBytes()), DefaultValues.SdkPro));
	}

	[Fact]
	public void NotAPdfGivesError()
	{
		Assert.Throws<FontException>(() => LocaleVariants.CountPagesInStream(new MemoryStream(Encoding.ASCII.GetBytes("hello, world")), DefaultValues.SdkPro));
	}
}
