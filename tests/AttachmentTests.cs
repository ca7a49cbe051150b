/*
 * Tests of associated files: a file attached from a path and one from a stream through the public
 * document are embedded with their names, relationship, mime type and description (read back by
 * qpdf) and listed in the catalog's /AF; e-invoice XML is embedded under the name its format gives,
 * with its XMP description.
 */
using System.Text;
using System.Text.Json;
using SelectPdf.Universal;
using Xunit;

namespace Tests;

public class AttachmentTests
{
	[Fact]
	public void AssociatedFilesAreEmbeddedWithTheirRelationship()
	{
		PdfDocument document = new PdfDocument();
		document.AddPage();
		string path = Path.Combine(Path.GetTempPath(), "source-" + Guid.NewGuid() + ".xml");
		File.WriteAllText(path, "<invoice/>");
		document.AddAssociatedFile(path, PdfAttachmentRelationship.Source, "text/xml", "The invoice");
		document.AddAssociatedFile(new MemoryStream(Encoding.ASCII.GetBytes("a,b")), "a.csv", PdfAttachmentRelationship.Alternative, "text/csv", null);
		File.Delete(path);
		byte[] pdf = document.Save();
		JsonElement attachments = Qpdf.Json(pdf, "attachments", null);
		JsonElement source = attachments.GetProperty(Path.GetFileName(path));
		Assert.Equal("The invoice", source.GetProperty("description").GetString());
		Assert.Equal("text/xml", source.GetProperty("streams").GetProperty("/F").GetProperty("mimetype").GetString());
		JsonElement csv = attachments.GetProperty("a.csv");
		Assert.Equal("/Alternative", Qpdf.Object(pdf, null, csv.GetProperty("filespec").GetString()).GetProperty("/AFRelationship").GetString());
		Assert.Equal("text/csv", csv.GetProperty("streams").GetProperty("/UF").GetProperty("mimetype").GetString());
		Assert.Matches(@"/AF \[\d+ 0 R \d+ 0 R\]", Encoding.Latin1.GetString(pdf));
	}

	[Fact]
	public void InvoiceXmlIsEmbeddedWithItsXmpDescription()
	{
		DocumentEngine engine = new DocumentEngine(new object(), DefaultValues.SdkPro);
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
