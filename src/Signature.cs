/*
 * Creates a signature and the form field behind it. Each full constructor registers the field with
 * the page's form and hooks change handlers on both the page and the field. Unless the field
 * already holds a signature, it also builds a SignatureDictionary appearance, adds that to the page and stores it
 * in the field. The constructors differ in where the document, form and page come from, whether a
 * certificate is supplied, and whether a new field is created or an existing one is reused.
 * DownloadAsync posts a payload to a URL and reads the reply into a byte array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using SelectPdf;

internal sealed partial class Signature
{
	/// <summary>
	/// Initializes a new instance of the <see cref="Signature"/> class.
	/// The constructor PdfSignature(PdfPage page, PdfCertificate cert, string signatureName) should be used instead.
	/// </summary>
	[Obsolete("Please use PdfSignature(PdfPage page, PdfCertificate cert, string signatureName)instead")]
	public Signature()
	{
		// Only sets the legacy flag; no document, field, page or appearance is set up on this
		// path.
		isLegacy = true;
	}

	/// <summary>
	/// <b>Initializes a new instance of the Signature class.</b>
	/// </summary>
	public Signature(ViewHost context, CertificateData certificateInfo, string signatureName, DateTime? signingDate = null)
	{
		if (context == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029525458));
		}
		if (certificateInfo == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029525413));
		}
		document = context;
		certificate = certificateInfo;
		// Only an explicit date overrides SigningTime; otherwise it keeps the DateTime default,
		// DateTime.MinValue.
		if (signingDate.HasValue)
		{
			SigningTime = signingDate.Value;
		}
		SetDisplayName(context, signatureName);
		fieldData = new SignatureField(context, signatureName);
		GeneratedPdfDocument pdfPage = context.GetGeneratedDocument();
		Page = pdfPage;
		// Adds the new field to the page's form before any appearance exists; the next call passes
		// DocumentChangeState.None to that form.
		pdfPage.GetOrCreateForm().GetFormFields().AddField(fieldData);
		pdfPage.GetOrCreateForm().SetChangeState(DocumentChangeState.None);
		// OnCatalogChanged listens on the page and OnFieldChanged on the field's dictionary, so both sides are notified
		// when items are activated.
		pdfPage.GetRoot().AddActivatedHandler(new ItemActivatedHandler(OnCatalogChanged));
		fieldData.GetOwnDictionary().AddActivatedHandler(new ItemActivatedHandler(OnFieldChanged));
		// A field that is already signed keeps its existing look; only an unsigned field gets a
		// freshly built appearance.
		if (!fieldData.isSigned)
		{
			Appearance = new SignatureDictionary(pdfPage, this, certificateInfo);
			pdfPage.GetObjectTable().Add(Appearance.GetDictionary());
			// -1 is passed to the appearance's element only when the page's HasDocumentReader() test is false.
			if (!pdfPage.GetReader().HasDocumentReader())
			{
				Appearance.GetDictionary().__n09d0ebd9560cb889c62b1ec5(-1);
			}
			// Stores the appearance in the field under a fixed looked-up key, wrapped in an
			// ItemWrapper, and only then calls SetApplied(false) on it.
			fieldData.GetWidget().GetDictionary().Set(StringLookup.sfz(-1029429632), new ItemWrapper(Appearance));
			Appearance.SetApplied(false);
		}
	}

	/// <summary>
	/// <b>Initializes a new instance of the Signature class.</b>
	/// </summary>
	public Signature(ViewHost context, string signatureName, DateTime? signingDate = null)
	{
		if (context == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029525436));
		}
		document = context;
		if (signingDate.HasValue)
		{
			SigningTime = signingDate.Value;
		}
		SetDisplayName(context, signatureName);
		fieldData = new SignatureField(context, signatureName);
		// The constructors without a certificate mark the signature as named.
		IsNamed = true;
		GeneratedPdfDocument pdfPage = context.GetGeneratedDocument();
		Page = pdfPage;
		pdfPage.GetOrCreateForm().GetFormFields().AddField(fieldData);
		pdfPage.GetOrCreateForm().SetChangeState(DocumentChangeState.None);
		pdfPage.GetRoot().AddActivatedHandler(new ItemActivatedHandler(OnCatalogChanged));
		fieldData.GetOwnDictionary().AddActivatedHandler(new ItemActivatedHandler(OnFieldChanged));
		if (!fieldData.isSigned)
		{
			// This SignatureDictionary is built without certificate data, unlike the certificate constructors.
			Appearance = new SignatureDictionary(pdfPage, this);
			pdfPage.GetObjectTable().Add(Appearance.GetDictionary());
			if (!pdfPage.GetReader().HasDocumentReader())
			{
				Appearance.GetDictionary().__n09d0ebd9560cb889c62b1ec5(-1);
			}
			fieldData.GetWidget().GetDictionary().Set(StringLookup.sfz(-1029429632), new ItemWrapper(Appearance));
			Appearance.SetApplied(false);
		}
	}

	/// <summary>
	/// <b>Initializes a new instance of the Signature class.</b>
	/// </summary>
	public Signature(PageSession context, string signatureName, DateTime? signingDate = null)
	{
		if (context == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029525391));
		}
		document = context;
		if (signingDate.HasValue)
		{
			SigningTime = signingDate.Value;
		}
		SetDisplayName(context, signatureName);
		fieldData = new SignatureField(context, signatureName);
		IsNamed = true;
		// This path expects the session's page to be a LoadedPdfDocument and registers the field
		// through GetAcroForm().GetLoadedFields() rather than GetOrCreateForm().GetFormFields().
		LoadedPdfDocument page = context.GetDocument() as LoadedPdfDocument;
		Page = page;
		page.GetAcroForm().GetLoadedFields().Add(fieldData);
		page.GetAcroForm().SetChangeState(DocumentChangeState.None);
		page.GetRoot().AddActivatedHandler(new ItemActivatedHandler(OnCatalogChanged));
		fieldData.GetOwnDictionary().AddActivatedHandler(new ItemActivatedHandler(OnFieldChanged));
		if (!fieldData.isSigned)
		{
			Appearance = new SignatureDictionary(page, this);
			page.GetObjectTable().Add(Appearance.GetDictionary());
			if (!page.GetReader().HasDocumentReader())
			{
				Appearance.GetDictionary().__n09d0ebd9560cb889c62b1ec5(-1);
			}
			fieldData.GetWidget().GetDictionary().Set(StringLookup.sfz(-1029429632), new ItemWrapper(Appearance));
			Appearance.SetApplied(false);
		}
	}

	/// <summary>
	/// <b>Initializes a new instance of the Signature class.</b>
	/// </summary>
	public Signature(PdfDocumentBase page, DocumentRenderer renderer, CertificateData certificateInfo, string signatureName, DateTime? signingDate = null)
	{
		if (page == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029525382));
		}
		if (renderer == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029525401));
		}
		document = renderer;
		certificate = certificateInfo;
		Page = page;
		if (signingDate.HasValue)
		{
			SigningTime = signingDate.Value;
		}
		SetDisplayName(renderer, signatureName);
		fieldData = new SignatureField(renderer, signatureName);
		// When the field already holds a list under the looked-up key, each entry that
		// PdfReader.Resolve resolves to a PropertyBag also gets OnFieldChanged; entries resolving to anything
		// else are skipped by the null-conditional call.
		if (fieldData.GetOwnDictionary().ContainsKey(StringLookup.sfz(-1029351516)))
		{
			ValueList valueList = PdfReader.Resolve(fieldData.GetOwnDictionary().Get(StringLookup.sfz(-1029351516))) as ValueList;
			for (int num = 0; num < valueList.Count(); num++)
			{
				PropertyBag propertyBag = PdfReader.Resolve(valueList[num]) as PropertyBag;
				propertyBag?.AddActivatedHandler(new ItemActivatedHandler(OnFieldChanged));
			}
		}
		Session session = page.GetForm();
		// A LoadedForm session keeps its fields in GetLoadedFields(); any other session keeps them in
		// GetFormFields().
		if (session is LoadedForm formContext)
		{
			formContext.GetLoadedFields().Add(fieldData);
		}
		else
		{
			session.GetFormFields().AddField(fieldData);
		}
		session.SetChangeState(DocumentChangeState.None);
		page.GetRoot().AddActivatedHandler(new ItemActivatedHandler(OnCatalogChanged));
		fieldData.GetOwnDictionary().AddActivatedHandler(new ItemActivatedHandler(OnFieldChanged));
		if (!fieldData.isSigned)
		{
			Appearance = new SignatureDictionary(page, this, certificateInfo);
			page.GetObjectTable().Add(Appearance.GetDictionary());
			if (!page.GetReader().HasDocumentReader())
			{
				Appearance.GetDictionary().__n09d0ebd9560cb889c62b1ec5(-1);
			}
			// Here the appearance is stored directly in the field's GetOwnDictionary() dictionary, not through
			// GetWidget().GetDictionary().
			fieldData.GetOwnDictionary().Set(StringLookup.sfz(-1029429632), new ItemWrapper(Appearance));
			Appearance.SetApplied(false);
		}
	}

	/// <summary>
	/// <b>Initializes a new instance of the Signature class.</b>
	/// </summary>
	public Signature(PdfDocumentBase page, DocumentRenderer renderer, CertificateData certificateInfo, string signatureName, SignatureField field, DateTime? signingDate = null)
	{
		if (page == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029521520));
		}
		if (renderer == null)
		{
			throw new ArgumentNullException(StringLookup.sfz(-1029521507));
		}
		document = renderer;
		certificate = certificateInfo;
		Page = page;
		// Reuses the caller's field instead of creating a SignatureField, so isSigned is never checked on
		// this path.
		signatureField = field;
		if (signingDate.HasValue)
		{
			SigningTime = signingDate.Value;
		}
		LoadedForm formContext = page.GetForm() as LoadedForm;
		// The field is added to the form only when the session is a LoadedForm and the field has
		// no form yet, so a field already attached to a form is not registered twice.
		if (formContext != null && signatureField.Form == null)
		{
			formContext.GetLoadedFields().Add(signatureField);
		}
		page.GetForm().SetChangeState(DocumentChangeState.None);
		page.GetRoot().AddActivatedHandler(new ItemActivatedHandler(OnCatalogChanged));
		signatureField.GetOwnDictionary().AddActivatedHandler(new ItemActivatedHandler(OnFieldChanged));
		Appearance = new SignatureDictionary(page, this, certificateInfo);
		page.GetObjectTable().Add(Appearance.GetDictionary());
		if (!page.GetReader().HasDocumentReader())
		{
			Appearance.GetDictionary().__n09d0ebd9560cb889c62b1ec5(-1);
		}
		signatureField.GetOwnDictionary().Set(StringLookup.sfz(-1029429632), new ItemWrapper(Appearance));
		// Copies the field's Bounds onto the object returned by GetWidget(), so both hold the same
		// rectangle.
		signatureField.GetWidget().Bounds = signatureField.Bounds;
		Appearance.SetApplied(false);
	}

	/// <summary>
	/// Names the signature after its field on the page: the field name becomes its display name.
	/// </summary>
	private void SetDisplayName(DocumentRenderer page, string signatureName)
	{
		DisplayName = signatureName;
	}

	/// <summary>
	/// A change of the document catalog: a signature applied before no longer covers the document
	/// as it is.
	/// </summary>
	private void OnCatalogChanged(object sender, ReportEventArgs e)
	{
		IsValid = false;
	}

	/// <summary>
	/// A change of the field's dictionary: its signature dictionary has to be applied again.
	/// </summary>
	private void OnFieldChanged(object sender, ReportEventArgs e)
	{
		Appearance?.SetApplied(false);
	}

	/// <summary>
	/// Posts the payload to url and returns the body of the reply.
	/// </summary>
	private static async Task<byte[]> DownloadAsync(string url, byte[] payload)
	{
		using HttpClient client = new HttpClient();
		client.BaseAddress = new Uri(url);
		using HttpResponseMessage response = await client.PostAsync(url, new ByteArrayContent(payload));
		using Stream responseStream = await response.Content.ReadAsStreamAsync();
		MemoryStream memoryStream = new MemoryStream();
		byte[] buffer = new byte[1024];
		int read;
		// Copies the reply in reads of up to 1024 bytes until Read returns 0, then returns
		// everything collected as a single array.
		while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
		{
			memoryStream.Write(buffer, 0, read);
		}
		return memoryStream.ToArray();
	}

	/// <summary>
	/// Starts as ForbidChanges until changed elsewhere.
	/// </summary>
	private DocumentPermission permission = DocumentPermission.ForbidChanges;

	internal SignatureDictionary Appearance;

	private SignatureField fieldData;

	private SignatureField signatureField;

	private CertificateData certificate;

	private string firstText;

	private DocumentRenderer document;

	private PropertyBag properties;

	private string secondText;

	private string thirdText;

	private ValueList valueList;

	private bool flagA;

	private ConnectionInfo connection;

	private bool flagB;

	internal PdfDocumentBase Page;

	private bool isLegacy;

	private bool flagC;

	private AssetIndex assetIndex;

	internal bool IsNamed;

	private PropertyBag extraProperties;

	private bool flagD;

	internal DateTime SigningTime;

	internal string DisplayName;

	/// <summary>
	/// Created with the instance, so options are never null after construction.
	/// </summary>
	private SignatureOptions options = new SignatureOptions();

	private SigningHandlerBase helper;

	/// <summary>
	/// Starts as an empty array rather than null.
	/// </summary>
	private byte[] contents = new byte[0];

	private ICollection<byte[]> chunks;

	private bool flagE;

	private List<X509Certificate2> certificates;

	private List<SerialNumber> serialNumbers;

	private byte[] data;

	private System.IO.Stream stream;

	/// <summary>
	/// Created unsignalled.
	/// </summary>
	private ManualResetEvent completedEvent = new ManualResetEvent(false);

	private uint counter;

	private byte[] buffer;

	private List<byte[]> blocks;

	internal bool IsEnabled;

	internal bool IsReady;

	private byte[] result;

	internal bool HasSigned;

	internal bool IsValid;

	private DocumentEventHandler documentEventHandler;

	private AsyncEventHandler asyncHandler;

	private int count;

	/// <summary>
	/// Takes in the validation data of a certificate chain (the signer first): the certificates,
	/// and, when download is true, for each certificate issued by another one of the chain the
	/// revocation lists and the status response got from the addresses the certificate names. A
	/// list or responder that cannot be reached leaves that certificate without it.
	/// </summary>
	internal void CollectValidationData(List<X509Certificate2> chain, bool download)
	{
		certificates = chain;
		chunks = new List<byte[]>();
		blocks = new List<byte[]>();
		serialNumbers = new List<SerialNumber>();
		foreach (X509Certificate2 item in chain)
		{
			serialNumbers.Add(new CertificateParser().ReadCertificate(item.RawData));
		}
		for (int i = 0; download && i < chain.Count; i++)
		{
			int issuer = chain.IndexOf(SignatureVerifier.FindIssuer(chain[i], chain));
			if (issuer < 0)
			{
				continue;
			}
			try
			{
				foreach (byte[] list in new CertificateCollector().DownloadRevocationLists(serialNumbers[i], null))
				{
					chunks.Add(list);
				}
			}
			catch (Exception)
			{
			}
			try
			{
				AsyncReadState state = new AsyncReadState();
				if (state.FetchOcspResponse(serialNumbers[i], serialNumbers[issuer], null) != null)
				{
					blocks.Add(state.ReadBuffer());
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
