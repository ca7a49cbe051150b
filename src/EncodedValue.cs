/*
 * Reads a sequence of tagged items by tag number. Tag 0 fills Header, tag 1 is skipped, and tag 2
 * fills Body. Any other tag throws ArgumentException, so one unknown item rejects the whole value.
 */
using System;

internal sealed class EncodedValue : IdentifiedValue
{
	protected internal EncodedValue(NodeList items)
	{
		foreach (TaggedObject item in items)
		{
			switch (item.GetVersion())
			{
			case 0:
				this.Header = OctetStringValue.FromObject(item);
				break;
			case 1:
				break;
			case 2:
				this.Body = ByteData.FromObject(item, false);
				break;
			default:
				throw new ArgumentException(StringLookup.Get(-1029555992));
			}
		}
	}

	public override string ToString()
	{
		// A null octet value adds nothing between the two fixed strings.
		return StringLookup.Get(-1029530611) + ((this.Header == null || this.Header.GetOctets() == null) ? null : this.Header.GetOctets().ToString()) + StringLookup.Get(-1029434800);
	}

	internal OctetStringValue Header;

	internal ByteData Body;

	/// <summary>
	/// SEQUENCE { [0] IMPLICIT Header OPTIONAL, [2] IMPLICIT Body OPTIONAL }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(this.Header == null ? null : new ContextValue(false, 0, this.Header), this.Body == null ? null : new ContextValue(false, 2, this.Body));
	}
}
