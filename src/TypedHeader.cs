/*
 * Reads a header from a sequence of three to seven items in a fixed order, with optional parts
 * identified by their type. A leading ByteData is taken as the version; without one, the version
 * defaults to 0. The algorithm, issuer and start time are always read next.
 */
using System;

internal sealed class TypedHeader : IdentifiedValue
{
	internal TypedHeader(NodeList sequence)
	{
		// The count is checked before any item is read, so a sequence that is too short or too
		// long fails with one message.
		if (sequence.Count() < 3 || sequence.Count() > 7)
		{
			throw new ArgumentException(StringLookup.Get(-1029561439));
		}
		int index = 0;
		this.sequence = sequence;
		if (sequence[index] is ByteData)
		{
			this.version = ByteData.FromObject(sequence[index++]);
		}
		else
		{
			this.version = new ByteData(0);
		}
		this.algorithm = SequenceNode.FromObject(sequence[index++]);
		this.issuer = ObjectHandle.FromObject(sequence[index++]);
		this.startTime = TimeValue.FromObject(sequence[index++]);
		// An end time is read only if the next item is one of the three time types; otherwise it
		// stays null.
		if (index < sequence.Count() && (sequence[index] is TimeString || sequence[index] is DateValue || sequence[index] is TimeValue))
		{
			this.endTime = TimeValue.FromObject(sequence[index++]);
		}
		// Any remaining item that is not context-tagged becomes the entry list. Example: version,
		// algorithm, issuer, start, end and list, six items, fill everything except the
		// extensions.
		if (index < sequence.Count() && !(sequence[index] is ContextValue))
		{
			this.entries = NodeList.FromObject(sequence[index++]);
		}
		// Extensions are read only from a context-tagged item. Items left after this point are not
		// read.
		if (index < sequence.Count() && sequence[index] is ContextValue)
		{
			this.extensions = X509Extensions.FromObject(sequence[index++]);
		}
	}

	private NodeList sequence;

	private ByteData version;

	private SequenceNode algorithm;

	private ObjectHandle issuer;

	private TimeValue startTime;

	private TimeValue endTime;

	private NodeList entries;

	private X509Extensions extensions;

	internal static TypedHeader FromObject(object obj)
	{
		if (obj == null || obj is TypedHeader)
		{
			return (TypedHeader)obj;
		}
		return new TypedHeader(NodeList.GetInstance(obj));
	}

	internal ObjectHandle GetIssuer()
	{
		return this.issuer;
	}

	internal NodeList GetEntries()
	{
		return this.entries;
	}

	internal X509Extensions GetExtensions()
	{
		return this.extensions;
	}

	/// <summary>
	/// The sequence the header was read from, so its encoding is the one that was signed.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return this.sequence;
	}
}
