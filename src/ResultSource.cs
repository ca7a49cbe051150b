/*
 * ResultSource: the status of one certificate in a status response: its identification, its
 * status (a tagged choice: 0 good, 1 revoked, 2 unknown), when it was checked and optionally
 * when the next check is due, and extensions.
 */
using System;

/// <summary>
/// SEQUENCE { certificate id, status, this update, [0] EXPLICIT next update OPTIONAL,
/// [1] EXPLICIT extensions OPTIONAL }.
/// </summary>
internal sealed class ResultSource : IdentifiedValue
{
	private readonly NodeList structure;

	private ResultSource(NodeList structure)
	{
		if (structure.Count() < 3)
		{
			throw new ArgumentException(StringLookup.Get(-1029555890));
		}
		this.structure = structure;
	}

	internal static ResultSource GetInstance(object obj)
	{
		if (obj == null || obj is ResultSource)
		{
			return (ResultSource)obj;
		}
		return new ResultSource(NodeList.GetInstance(obj));
	}

	internal EnvelopeData GetCertificateId()
	{
		return EnvelopeData.GetInstance(structure[0]);
	}

	/// <summary>
	/// The status choice as read (a tagged value).
	/// </summary>
	internal TaggedObject GetStatus()
	{
		return (TaggedObject)structure[1];
	}

	/// <summary>
	/// The extensions of this entry, or null.
	/// </summary>
	internal X509Extensions GetExtensions()
	{
		IdentifiedValue last = structure[structure.Count() - 1];
		return last is TaggedObject tagged && tagged.GetVersion() == 1 ? X509Extensions.FromTagged(tagged, true) : null;
	}

	public override Asn1ValueBase Identity()
	{
		return structure;
	}
}
