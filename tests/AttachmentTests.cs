/*
 * Tests of associated files: a file attached from a path and one from a stream are written as
 * embedded file streams with their file specifications, listed by name in the catalog's
 * /EmbeddedFiles and /AF, and the embedded bytes read back; e-invoice XML is embedded under the
 * name its format gives, with its XMP description.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests;

public class AttachmentTests
{
	[Fact]
	public void AssociatedFilesAreEmbeddedAndListedInTheCatalog()
	{
		LocaleVariants engine = new LocaleVariants(new object(), DefaultValues.SdkPro);
		engine.Reset();
		engine.InsertPage(-1, null, null, null);
		string path = Path.Combine(Path.GetTempPath(), "source-" + Guid.NewGuid() + ".xml");
		File.WriteAllText(path, "<invoice/>");
		engine.AddAssociatedFile(path, FileRelationship.Source, "text/xml", "The invoice");
		engine.AddAssociatedFile(new MemoryStream(Encoding.ASCII.GetBytes("a,b")), "a.csv", FileRelationship.Alternative, "text/csv", null);
		File.Delete(path);
		byte[] pdf = engine.ToBytes();
		string text = Encoding.Latin1.GetString(pdf);
		Assert.Contains("/Type /EmbeddedFile /Subtype /text#2Fxml /Params << /Size 10 /CreationDate (D:", text);
		Assert.Contains("/AFRelationship /Source /Desc (The invoice)", text);
		Assert.Contains("/F (a.csv) /UF (a.csv) /AFRelationship /Alternative /EF", text);
		Match names = Regex.Match(text, @"/Names << /EmbeddedFiles << /Names \[\(a\.csv\) (\d+) 0 R \(source-[^)]*\) (\d+) 0 R\] >> >> /AF \[(\d+) 0 R (\d+) 0 R\]");
		Assert.True(names.Success);

		XrefTableReader reader = new XrefTableReader(new MemoryStream(pdf));
		reader.ReadDocument(null);
		Dictionary<string, object> spec = (Dictionary<string, object>)reader.GetObject(long.Parse(names.Groups[1].Value));
		Dictionary<string, object> file = (Dictionary<string, object>)reader.Get((Dictionary<string, object>)reader.Get(spec, "EF"), "F");
		Assert.Equal("a,b", Encoding.ASCII.GetString(reader.GetStreamData(file)));
	}

	[Fact]
	public void InvoiceXmlIsEmbeddedWithItsXmpDescription()
	{
		LocaleVariants engine = new LocaleVariants(new object(), DefaultValues.SdkPro);
		engine.Reset();
		engine.InsertPage(-1, null, null, null);
		engine.EmbedInvoiceXml(new MemoryStream(Encoding.ASCII.GetBytes("<rsm/>")), ConformanceProfile.En16931, FileRelationship.Alternative, AttachmentProfile.FacturX10);
		string text = Encoding.Latin1.GetString(engine.ToBytes());
		Assert.Contains("/F (factur-x.xml) /UF (factur-x.xml) /AFRelationship /Alternative", text);
		Assert.Matches(@"/Metadata \d+ 0 R", text);
		Assert.Contains("<fx:ConformanceLevel>EN 16931</fx:ConformanceLevel>", text);
		Assert.Contains("<fx:DocumentFileName>factur-x.xml</fx:DocumentFileName>", text);
	}
}
