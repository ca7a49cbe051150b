/*
 * SignatureDictionary: the signature dictionary of a new signature field, the value (/V) the field refers to. It
 * is made for the document, the signature and, when one is given, the signing certificate, and
 * carries the signing time the signature was given. GetDictionary gives the
 * dictionary, which the document registers as an indirect object; SetApplied records whether the
 * signature has been applied to it.
 */
using System;

internal sealed class SignatureDictionary : ColumnSpecBase
{
	private readonly PdfDocumentBase document;

	private readonly Signature signature;

	private readonly CertificateData certificate;

	private readonly PropertyBag dictionary = new PropertyBag();

	private bool applied;

	internal SignatureDictionary(PdfDocumentBase document, Signature signature)
		: this(document, signature, null)
	{
	}

	internal SignatureDictionary(PdfDocumentBase document, Signature signature, CertificateData certificate)
	{
		this.document = document;
		this.signature = signature;
		this.certificate = certificate;
		// The time is written only when the signature was given one (SigningTime keeps
		// DateTime.MinValue otherwise).
		if (signature.SigningTime != DateTime.MinValue)
		{
			dictionary.Entry(StringLookup.sfz(-1029436914), signature.SigningTime);
		}
	}

	/// <summary>
	/// The signature dictionary.
	/// </summary>
	internal PropertyBag GetDictionary()
	{
		return dictionary;
	}

	/// <summary>
	/// Records whether the signature has been applied to the dictionary.
	/// </summary>
	internal void SetApplied(bool value)
	{
		applied = value;
	}
}
