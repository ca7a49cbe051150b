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
	/// stored value to pts or ptr, or until the setter assigns it.
	/// </summary>
	private Signature signature;

	private SignatureAppearance appearance;

	/// <summary>
	/// IsSigned calls altl only while this is false, so only a true result is kept between reads.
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
	/// A value of -1 means not yet computed; Revision fills it from altq the first time the field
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
		ValueList kids = aohb();
		items = new WidgetList();
		// Only a kids array with more than one entry produces items; a null array or a single kid
		// leaves items empty.
		if (kids != null && kids.wre() > 1)
		{
			for (int index = 0; index < kids.wre(); index++)
			{
				PropertyBag kidDictionary = reader.amxn(kids[index]) as PropertyBag;
				if (kidDictionary != null)
				{
					SignatureItem item = new SignatureItem(this, index, kidDictionary);
					items.unv(item);
				}
			}
		}
	}

	#endregion

	#region BuildMethods

	/// <summary>
	/// While unsigned, every read calls altl again, so a later signature is still picked up.
	/// </summary>
	public bool IsSigned
	{
		get
		{
			if (!isSigned)
			{
				altl();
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
			// When nothing is cached, both keys are checked in order, so ptr runs after pts if
			// both exist. The result can still be null when neither key is present.
			if (signature == null)
			{
				if (aliy().akol(StringLookup.sfz(-1029429632)))
				{
					pts(aliy().lwx(StringLookup.sfz(-1029429632)));
				}
				if (aliy().akol(StringLookup.sfz(-1029578266)))
				{
					ptr(aliy().lwx(StringLookup.sfz(-1029578266)));
				}
			}
			return signature;
		}
		set
		{
			// The setter marks the element with vgn(true) and reports through ooi; it writes no
			// dictionary entry itself.
			signature = value;
			this.vgn(true);
			ooi(StringLookup.sfz(-1029579728));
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
				revision = altq();
			}
			return revision;
		}
	}

	#endregion
}
