/*
 * Tests of documents the engine saves encrypted by its security settings: each key size and
 * algorithm path reads back, with the user and with the owner password, through the library's
 * reader (strings and streams decrypted) and through qpdf when it is installed; a wrong password
 * is refused; metadata stays readable in clear when it is not to be encrypted.
 */
using System.Diagnostics;
using System.Text;
using Xunit;

namespace Tests;

public class SecurityTests
{
	private static byte[] Save(EncryptionKeyLength size, FillStyle algorithm, string user, string owner)
	{
		LocaleVariants engine = new LocaleVariants(new object(), DefaultValues.SdkPro);
		engine.Reset();
		engine.GetInformation().SetTitle("Secret title");
		byte[] content = Encoding.ASCII.GetBytes("0 0 m 100 100 l S");
		engine.InsertPage(-1, null, null, null).Content.Write(content, 0, content.Length);
		engine.AddAssociatedFile(new MemoryStream(Encoding.ASCII.GetBytes("a,b")), "data.csv", FileRelationship.Data, "text/csv", "Table");
		DocumentSecuritySettings security = engine.GetSecurity();
		security.SetUserPassword(user);
		security.SetOwnerPassword(owner);
		security.SetKeySize(size);
		security.SetAlgorithm(algorithm);
		security.SetCanPrint(false);
		return engine.ToBytes();
	}

	private static XrefTableReader Open(byte[] pdf, string password)
	{
		XrefTableReader reader = new XrefTableReader(new MemoryStream(pdf));
		reader.ReadDocument(password);
		return reader;
	}

	[Theory]
	[InlineData((int)EncryptionKeyLength.Key40Bit, (int)FillStyle.RC4, "/V 1 /Length 40", "/R 2")]
	[InlineData((int)EncryptionKeyLength.Key128Bit, (int)FillStyle.RC4, "/V 2 /Length 128", "/R 3")]
	[InlineData((int)EncryptionKeyLength.Key128Bit, (int)FillStyle.AES, "/CFM /AESV2", "/R 4")]
	[InlineData((int)EncryptionKeyLength.Key256Bit, (int)FillStyle.AES, "/CFM /AESV3", "/R 5")]
	[InlineData((int)EncryptionKeyLength.Key256BitRevision6, (int)FillStyle.AES, "/CFM /AESV3", "/R 6")]
	public void EncryptedDocumentOpensWithUserAndOwnerPassword(int size, int algorithm, string handler, string revision)
	{
		byte[] pdf = Save((EncryptionKeyLength)size, (FillStyle)algorithm, "user", "owner");
		string text = Encoding.Latin1.GetString(pdf);
		Assert.Contains(handler, text);
		Assert.Contains(revision + " /P -", text);
		Assert.DoesNotContain("Secret title", text);
		Assert.DoesNotContain("100 100 l", text);
		foreach (string password in new[] { "user", "owner" })
		{
			XrefTableReader reader = Open(pdf, password);
			Dictionary<string, object> info = (Dictionary<string, object>)reader.Get(reader.Trailer, "Info");
			Assert.Equal("Secret title", Encoding.ASCII.GetString((byte[])reader.Get(info, "Title")));
			Dictionary<string, object> pages = (Dictionary<string, object>)reader.Get((Dictionary<string, object>)reader.Get(reader.Trailer, "Root"), "Pages");
			Dictionary<string, object> page = (Dictionary<string, object>)reader.Resolve(((List<object>)reader.Get(pages, "Kids"))[0]);
			Assert.Equal("0 0 m 100 100 l S", Encoding.ASCII.GetString(reader.GetStreamData((Dictionary<string, object>)reader.Get(page, "Contents"))));
			if (File.Exists("/usr/bin/qpdf"))
			{
				string file = Path.GetTempFileName();
				File.WriteAllBytes(file, pdf);
				using Process qpdf = Process.Start(new ProcessStartInfo("qpdf", "--password=" + password + " --check " + file) { RedirectStandardOutput = true });
				string report = qpdf.StandardOutput.ReadToEnd();
				qpdf.WaitForExit();
				File.Delete(file);
				Assert.True(qpdf.ExitCode == 0, report);
				Assert.Contains("print low resolution: not allowed", report);
			}
		}
	}

	[Fact]
	public void WrongPasswordIsRefusedAndOwnerOnlyOpensWithout()
	{
		Assert.Throws<UnauthorizedAccessException>(() => Open(Save(EncryptionKeyLength.Key128Bit, FillStyle.AES, "user", "owner"), "guess"));
		byte[] ownerOnly = Save(EncryptionKeyLength.Key256Bit, FillStyle.AES, null, "owner");
		Assert.Equal(1, LocaleVariants.CountPagesInStream(new MemoryStream(ownerOnly), DefaultValues.SdkPro));
	}

	[Fact]
	public void MetadataLeftPlainWhenNotEncrypted()
	{
		LocaleVariants engine = new LocaleVariants(new object(), DefaultValues.SdkPro);
		engine.Reset();
		engine.InsertPage(-1, null, null, null);
		engine.EmbedInvoiceXml(new MemoryStream(Encoding.ASCII.GetBytes("<rsm/>")), ConformanceProfile.Basic, FileRelationship.Data, AttachmentProfile.FacturX10);
		engine.GetSecurity().SetUserPassword("user");
		engine.GetSecurity().SetAlgorithm(FillStyle.AES);
		engine.GetSecurity().SetEncryptMetadata(false);
		byte[] pdf = engine.ToBytes();
		Assert.Contains("/EncryptMetadata false", Encoding.Latin1.GetString(pdf));
		Assert.Contains("<fx:ConformanceLevel>BASIC</fx:ConformanceLevel>", Encoding.Latin1.GetString(pdf));
		XrefTableReader reader = Open(pdf, "user");
		Dictionary<string, object> metadata = (Dictionary<string, object>)reader.Get((Dictionary<string, object>)reader.Get(reader.Trailer, "Root"), "Metadata");
		Assert.Contains("<fx:Version>1.0</fx:Version>", Encoding.UTF8.GetString(reader.GetStreamData(metadata)));
	}
}
