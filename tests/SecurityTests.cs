/*
 * Tests of documents saved encrypted by their security settings, through the public document and
 * converter: qpdf reports each key size and algorithm, the permissions and which password matched,
 * and the library's reader decrypts with either password; a wrong password is refused; metadata
 * stays readable in clear when it is not to be encrypted.
 */
using System.Diagnostics;
using System.Text;
using System.Text.Json;
using SelectPdf.Universal;
using Xunit;

namespace Tests;

/// <summary>
/// Two routes are tested: the public PdfDocument and HtmlToPdf security settings, and the
/// lower-level DocumentEngine through the Save helper, whose types are used under the names
/// EncryptionKeyLength and FillStyle.
/// </summary>
public class SecurityTests
{
	/// <summary>
	/// Each row pairs a key size and algorithm with the revision R, key bits and method name that
	/// qpdf must report; for example, 128-bit AES must come out as R 4, 128 bits, AESv2.
	/// </summary>
	[Theory]
	[InlineData(PdfEncryptionKeySize.EncryptKey40Bit, PdfEncryptionAlgorithm.RC4, 2, 40, "RC4")]
	[InlineData(PdfEncryptionKeySize.EncryptKey128Bit, PdfEncryptionAlgorithm.RC4, 3, 128, "RC4")]
	[InlineData(PdfEncryptionKeySize.EncryptKey128Bit, PdfEncryptionAlgorithm.AES, 4, 128, "AESv2")]
	[InlineData(PdfEncryptionKeySize.EncryptKey256Bit, PdfEncryptionAlgorithm.AES, 5, 256, "AESv3")]
	[InlineData(PdfEncryptionKeySize.EncryptKey256BitRevision6, PdfEncryptionAlgorithm.AES, 6, 256, "AESv3")]
	public void SecuritySettingsEncryptTheSavedDocument(PdfEncryptionKeySize size, PdfEncryptionAlgorithm algorithm, int revision, int bits, string method)
	{
		PdfDocument document = new PdfDocument();
		document.AddPage();
		document.Title = "Secret title";
		document.Security.UserPassword = "user";
		document.Security.OwnerPassword = "owner";
		document.Security.KeySize = size;
		document.Security.Algorithm = algorithm;
		document.Security.CanPrint = false;
		document.Security.CanCopyContent = false;
		byte[] pdf = document.Save();
		// The title lives in the Info dictionary, so finding it in the raw bytes would mean
		// strings were written unencrypted.
		Assert.DoesNotContain("Secret title", Encoding.Latin1.GetString(pdf));

		// qpdf opens the file with the user password; print and extract must be off as set, while
		// annotation editing, which was not changed, must stay allowed.
		JsonElement encrypt = Qpdf.Json(pdf, "encrypt", "user");
		Assert.Equal(revision, encrypt.GetProperty("parameters").GetProperty("R").GetInt32());
		Assert.Equal(bits, encrypt.GetProperty("parameters").GetProperty("bits").GetInt32());
		Assert.Equal(method, encrypt.GetProperty("parameters").GetProperty("method").GetString());
		Assert.True(encrypt.GetProperty("userpasswordmatched").GetBoolean());
		Assert.False(encrypt.GetProperty("capabilities").GetProperty("printlow").GetBoolean());
		Assert.False(encrypt.GetProperty("capabilities").GetProperty("extract").GetBoolean());
		Assert.True(encrypt.GetProperty("capabilities").GetProperty("modifyannotations").GetBoolean());
		Assert.True(Qpdf.Json(pdf, "encrypt", "owner").GetProperty("ownerpasswordmatched").GetBoolean());

		// The library's own reader decrypts with the owner password and must give back the title
		// bytes unchanged.
		XrefTableReader reader = Open(pdf, "owner");
		Assert.Equal("Secret title", Encoding.ASCII.GetString((byte[])reader.Get((Dictionary<string, object>)reader.Get(reader.Trailer, "Info"), "Title")));
	}

	[Fact]
	public void EmptyOwnerPasswordTakesTheUserPassword()
	{
		PdfDocument document = new PdfDocument();
		document.AddPage();
		document.Security.UserPassword = "user";
		document.Security.OwnerPassword = "";
		// With an empty owner password, the user password must also match as the owner password.
		Assert.True(Qpdf.Json(document.Save(), "encrypt", "user").GetProperty("ownerpasswordmatched").GetBoolean());
	}

	[Fact]
	public void ConversionAppliesSecurityInformationAndViewerPreferences()
	{
		HtmlToPdf converter = new HtmlToPdf();
		converter.Options.ChromiumEnginePath = Tests.PublicConversionTests.EnginePath;
		// No key size or algorithm is set here, so the R 6 expected below is what the conversion
		// uses when they are left alone.
		converter.Options.SecurityOptions.UserPassword = "user";
		converter.Options.SecurityOptions.CanPrint = false;
		converter.Options.PdfDocumentInformation.Author = "Converter";
		converter.Options.ViewerPreferences.HideToolbar = true;
		byte[] pdf = converter.ConvertHtmlString("<p>Protected page</p>").Save();
		JsonElement encrypt = Qpdf.Json(pdf, "encrypt", "user");
		Assert.Equal(6, encrypt.GetProperty("parameters").GetProperty("R").GetInt32());
		Assert.False(encrypt.GetProperty("capabilities").GetProperty("printhigh").GetBoolean());
		// Element 1 of qpdf's "qpdf" array holds the trailer and objects keyed "obj:" plus a
		// reference; /Info and /Root are read from the trailer as reference strings and then
		// looked up.
		JsonElement trailer = Qpdf.Json(pdf, "qpdf", "user")[1].GetProperty("trailer").GetProperty("value");
		JsonElement info = Qpdf.Object(pdf, "user", trailer.GetProperty("/Info").GetString());
		// qpdf's JSON marks text strings with a "u:" prefix, so the author comes back as
		// "u:Converter".
		Assert.Equal("u:Converter", info.GetProperty("/Author").GetString());
		Assert.False(info.TryGetProperty("/CreationDate", out _));
		JsonElement catalog = Qpdf.Object(pdf, "user", trailer.GetProperty("/Root").GetString());
		Assert.True(catalog.GetProperty("/ViewerPreferences").GetProperty("/HideToolbar").GetBoolean());
	}

	/// <summary>
	/// ReadDocument decrypts with the given password and throws UnauthorizedAccessException when it
	/// matches neither password, as the next test relies on.
	/// </summary>
	private static XrefTableReader Open(byte[] pdf, string password)
	{
		XrefTableReader reader = new XrefTableReader(new MemoryStream(pdf));
		reader.ReadDocument(password);
		return reader;
	}

	/// <summary>
	/// Reset comes before the page is added, and the security settings are applied before ToBytes,
	/// so the bytes are written already encrypted; a null user password is passed through to the
	/// engine as is.
	/// </summary>
	private static byte[] Save(EncryptionKeyLength size, FillStyle algorithm, string user, string owner)
	{
		DocumentEngine engine = new DocumentEngine(new object(), DefaultValues.SdkPro);
		engine.Reset();
		engine.InsertPage(-1, null, null, null);
		DocumentSecuritySettings security = engine.GetSecurity();
		security.SetUserPassword(user);
		security.SetOwnerPassword(owner);
		security.SetKeySize(size);
		security.SetAlgorithm(algorithm);
		return engine.ToBytes();
	}

	[Fact]
	public void WrongPasswordIsRefusedAndOwnerOnlyOpensWithout()
	{
		Assert.Throws<UnauthorizedAccessException>(() => Open(Save(EncryptionKeyLength.Key128Bit, FillStyle.AES, "user", "owner"), "guess"));
		// With only an owner password set, the page count must still be read without giving any
		// password.
		byte[] ownerOnly = Save(EncryptionKeyLength.Key256Bit, FillStyle.AES, null, "owner");
		Assert.Equal(1, DocumentEngine.CountPagesInStream(new MemoryStream(ownerOnly), DefaultValues.SdkPro));
	}

	[Fact]
	public void MetadataLeftPlainWhenNotEncrypted()
	{
		DocumentEngine engine = new DocumentEngine(new object(), DefaultValues.SdkPro);
		engine.Reset();
		engine.InsertPage(-1, null, null, null);
		engine.EmbedInvoiceXml(new MemoryStream(Encoding.ASCII.GetBytes("<rsm/>")), ConformanceProfile.Basic, FileRelationship.Data, AttachmentProfile.FacturX10);
		engine.GetSecurity().SetUserPassword("user");
		engine.GetSecurity().SetAlgorithm(FillStyle.AES);
		// With metadata encryption turned off, the XMP stream from the embedded invoice stays in
		// clear, so its text shows in the raw bytes and /EncryptMetadata false is written.
		engine.GetSecurity().SetEncryptMetadata(false);
		byte[] pdf = engine.ToBytes();
		Assert.Contains("/EncryptMetadata false", Encoding.Latin1.GetString(pdf));
		Assert.Contains("<fx:ConformanceLevel>BASIC</fx:ConformanceLevel>", Encoding.Latin1.GetString(pdf));
		XrefTableReader reader = Open(pdf, "user");
		// The reader, opened with the user password, must still decode the catalog's Metadata
		// stream.
		Dictionary<string, object> metadata = (Dictionary<string, object>)reader.Get((Dictionary<string, object>)reader.Get(reader.Trailer, "Root"), "Metadata");
		Assert.Contains("<fx:Version>1.0</fx:Version>", Encoding.UTF8.GetString(reader.GetStreamData(metadata)));
	}
}

/// <summary>
/// The saved document as qpdf's JSON sees it (qpdf 11, decrypted with the password).
/// </summary>
static class Qpdf
{
	/// <summary>
	/// Writes the PDF to a temporary file, runs qpdf on it and returns the given top-level key of
	/// its JSON output; a null password leaves out --password, and the file is deleted even when
	/// qpdf or parsing fails.
	/// </summary>
	public static JsonElement Json(byte[] pdf, string key, string password)
	{
		string file = Path.GetTempFileName();
		File.WriteAllBytes(file, pdf);
		try
		{
			using Process qpdf = Process.Start(new ProcessStartInfo("qpdf", "--json --json-key=" + key + (password == null ? "" : " --password=" + password) + " " + file) { RedirectStandardOutput = true });
			// Standard output is read to the end before WaitForExit, so qpdf cannot block on a
			// full pipe while the test waits for it.
			string json = qpdf.StandardOutput.ReadToEnd();
			qpdf.WaitForExit();
			return JsonDocument.Parse(json).RootElement.GetProperty(key);
		}
		finally
		{
			File.Delete(file);
		}
	}

	/// <summary>
	/// The value of the object a reference such as "3 0 R" names.
	/// </summary>
	public static JsonElement Object(byte[] pdf, string password, string reference)
	{
		// Reuses Json with the "qpdf" key; an unknown reference throws KeyNotFoundException from
		// GetProperty.
		return Json(pdf, "qpdf", password)[1].GetProperty("obj:" + reference).GetProperty("value");
	}
}
