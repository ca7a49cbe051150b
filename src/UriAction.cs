/*
 * Link annotation that carries a URI. The constructor rejects a null uri and then assigns it to
 * Text. The Uri getter reads through GetUri. The setter rejects null and empty values. When the
 * value differs from the cached one, it writes the value into the action dictionary under
 * -1029434923 and calls Update.
 */
using System;

/// <summary>
/// Represents a link to an Internet resource.
/// </summary>
internal partial class UriAction : MarkupAnnotation
{
	private PdfReader reader;
	private string uri;

	internal UriAction(PropertyBag dictionary, PdfReader reader, Rect bounds, string uri) : base(dictionary, reader)
	{
		if (uri == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029582541));
		}
		SetDictionary(dictionary);
		this.reader = reader;
		Text = uri;
	}

	/// <summary>
	/// Specifies the address on the Web where the destination of this link is.
	///	</summary>
	public string Uri
	{
		get
		{
			return GetUri();
		}

		set
		{
			if (value == null)
			{
				throw new NullReferenceException(StringLookup.Get(-1029328224));
			}

			if (value.Length == 0)
			{
				throw new ArgumentException(StringLookup.Get(-1029582532));
			}

			if (uri != value)
			{
				uri = value;
				if (GetDictionary().ContainsKey(StringLookup.Get(-1029434923)))
				{
					PropertyBag pdfUri = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029434923))) as PropertyBag;
					if (pdfUri != null)
					{
						pdfUri.SetString(StringLookup.Get(-1029328224), uri);
					}
					GetDictionary().Update();
				}
			}
			// Runs even when the value is unchanged or the dictionary has no action entry.
			SetModified(StringLookup.Get(-1029582525));
		}
	}

	/// <summary>
	/// The URI of the link's action (the string under the key the setter writes), or the one set
	/// last when the dictionary holds none.
	/// </summary>
	private string GetUri()
	{
		PropertyBag action = PdfReader.Resolve(GetDictionary().Get(StringLookup.Get(-1029434923))) as PropertyBag;
		EncodedText text = action == null ? null : PdfReader.Resolve(action.Get(StringLookup.Get(-1029328224))) as EncodedText;
		return text != null ? text.GetText() : uri;
	}
}
