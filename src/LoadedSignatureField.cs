using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

internal sealed partial class LoadedSignatureField : WidgetElement
{
	/// <summary>
	/// Stays null until the Signature getter finds one of its two dictionary keys and hands the
	/// stored value to ReadSignature or ptr, or until the setter assigns it.
	/// </summary>
	private Signature signature;

	private SignatureAppearance appearance;

	/// <summary>
	/// IsSigned calls ReadByteRanges only while this is false, so only a true result is kept between reads.
	/// </summary>
	private bool isSigned;

	private List<long> byteRanges;

	/// <summary>
	/// Holds widgets built from the kids array; it stays an empty list when there are zero or one
	/// kids.
	/// </summary>
	private WidgetList items;

	private FieldValue fieldValue;

	private PageReference pageReference;

	private bool isModified;

	private bool isValidated;

	private bool isCertified;

	private string signatureName = string.Empty;

	/// <summary>
	/// A value of -1 means not yet computed; Revision fills it from CountRevision the first time the field
	/// reports as signed.
	/// </summary>
	private int revision = -1;

	#region PreBuild

	/// <summary>
	/// Builds one SignatureItem per kid that resolves to a PropertyBag, keeping the kid's array
	/// position as its index. Other kids are skipped, so indices can have gaps: kids [dict, number,
	/// dict] give items with indices 0 and 2.
	/// </summary>
	internal LoadedSignatureField(PropertyBag dictionary, PdfReader reader) : base(dictionary, reader)
	{
		ValueList kids = GetKids();
		items = new WidgetList();
		// Only a kids array with more than one entry produces items; a null array or a single kid
		// leaves items empty.
		if (kids != null && kids.Count() > 1)
		{
			for (int index = 0; index < kids.Count(); index++)
			{
				PropertyBag kidDictionary = reader.ResolveObject(kids[index]) as PropertyBag;
				if (kidDictionary != null)
				{
					SignatureItem item = new SignatureItem(this, index, kidDictionary);
					items.Add(item);
				}
			}
		}
	}

	#endregion

	#region BuildMethods

	/// <summary>
	/// While unsigned, every read calls ReadByteRanges again, so a later signature is still picked up.
	/// </summary>
	public bool IsSigned
	{
		get
		{
			if (!isSigned)
			{
				ReadByteRanges();
			}
			return isSigned;
		}
	}

	public WidgetList Items
	{
		get
		{
			return items;
		}
		internal set
		{
			items = value;
		}
	}

	public Signature Signature
	{
		get
		{
			// When nothing is cached, both keys are checked in order, so ptr runs after ReadSignature if
			// both exist. The result can still be null when neither key is present.
			if (signature == null)
			{
				if (GetOwnDictionary().ContainsKey(StringLookup.sfz(-1029429632)))
				{
					ReadSignature(GetOwnDictionary().Get(StringLookup.sfz(-1029429632)));
				}
				if (GetOwnDictionary().ContainsKey(StringLookup.sfz(-1029578266)))
				{
					ptr(GetOwnDictionary().Get(StringLookup.sfz(-1029578266)));
				}
			}
			return signature;
		}
		set
		{
			// The setter marks the element with SetStyleDirty(true) and reports through RaisePropertyChanged; it writes no
			// dictionary entry itself.
			signature = value;
			this.SetStyleDirty(true);
			RaisePropertyChanged(StringLookup.sfz(-1029579728));
		}
	}

	public int Revision
	{
		get
		{
			// Computed once and only for signed fields; an unsigned field returns -1 on every
			// read.
			if (IsSigned && revision == -1)
			{
				revision = CountRevision();
			}
			return revision;
		}
	}


	/// <summary>
	/// Reads the field's value (/V): a signature dictionary with a byte range marks the field
	/// signed and gives the ranges.
	/// </summary>
	private void ReadByteRanges()
	{
		PropertyBag value = PdfReader.Resolve(GetOwnDictionary().Get(StringLookup.sfz(-1029429632))) as PropertyBag;
		ValueList ranges = value == null ? null : PdfReader.Resolve(value.Get(StringLookup.sfz(-1029324475))) as ValueList;
		if (ranges == null)
			return;
		byteRanges = new List<long>();
		foreach (NodeValue item in ranges)
		{
			NumericValue number = PdfReader.Resolve(item) as NumericValue;
			byteRanges.Add(number == null ? 0 : number.ToInt32());
		}
		isSigned = true;
	}

	/// <summary>
	/// The field's second signature entry: builds the signature from it, as ReadSignature does, when the
	/// first entry gave none.
	/// </summary>
	private void ptr(NodeValue value)
	{
		if (signature == null)
			ReadSignature(value);
	}

	/// <summary>
	/// The signature the signature dictionary describes: the signer's name (/Name) and the signing
	/// time (/M, a PDF date).
	/// </summary>
	private void ReadSignature(NodeValue value)
	{
		PropertyBag dictionary = PdfReader.Resolve(value) as PropertyBag;
		if (dictionary == null)
			return;
		signature = new Signature();
		EncodedText name = PdfReader.Resolve(dictionary.Get("Name")) as EncodedText;
		signature.DisplayName = name == null ? null : name.Decode();
		EncodedText time = PdfReader.Resolve(dictionary.Get("M")) as EncodedText;
		string text = time == null ? string.Empty : time.Decode();
		DateTime signingTime;
		if (text.StartsWith("D:") && text.Length >= 16 && DateTime.TryParseExact(text.Substring(2, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out signingTime))
			signature.SigningTime = signingTime;
		signature.HasSigned = true;
	}

	/// <summary>
	/// The revision of the document the signature covers: the number of file ends (%%EOF) in the
	/// bytes up to the end of its byte range; -1 when they cannot be read.
	/// </summary>
	private int CountRevision()
	{
		Stream source = GetReader().GetStream();
		if (byteRanges == null || byteRanges.Count < 4 || source == null || !source.CanSeek)
			return -1;
		long position = source.Position;
		byte[] covered = new byte[Math.Min(byteRanges[2] + byteRanges[3], source.Length)];
		source.Position = 0;
		int read = 0;
		for (int n; read < covered.Length && (n = source.Read(covered, read, covered.Length - read)) > 0; )
			read += n;
		source.Position = position;
		string text = Encoding.ASCII.GetString(covered, 0, read);
		int count = 0;
		for (int at = text.IndexOf("%%EOF"); at >= 0; at = text.IndexOf("%%EOF", at + 5))
			count++;
		return count;
	}

	#endregion
}
