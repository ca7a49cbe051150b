/*
 * CmsContentInfo: a content-info record: a content type identifier and, optionally, the content
 * under an explicit [0] tag (the envelope of signed data, of the parts of a key store, ...).
 */
using System;

/// <summary>
/// SEQUENCE { contentType, [0] EXPLICIT content OPTIONAL }.
/// </summary>
internal sealed class CmsContentInfo : IdentifiedValue
{
	private readonly ObjectIdentifier contentType;

	private readonly IdentifiedValue content;

	private CmsContentInfo(NodeList sequence)
	{
		if (sequence.Count() < 1 || sequence.Count() > 2)
		{
			throw new ArgumentException(StringLookup.Get(-1029555890));
		}
		contentType = ObjectIdentifier.GetInstance(sequence[0]);
		if (sequence.Count() > 1)
		{
			content = ((TaggedObject)sequence[1]).ToEncodedValue();
		}
	}

	internal static CmsContentInfo GetInstance(object obj)
	{
		if (obj == null || obj is CmsContentInfo)
		{
			return (CmsContentInfo)obj;
		}
		return new CmsContentInfo(NodeList.GetInstance(obj));
	}

	internal ObjectIdentifier GetContentType()
	{
		return contentType;
	}

	/// <summary>
	/// The content, or null when it is absent (detached).
	/// </summary>
	internal IdentifiedValue GetValue()
	{
		return content;
	}

	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(contentType, content == null ? null : new ContextValue(true, 0, content));
	}
}
