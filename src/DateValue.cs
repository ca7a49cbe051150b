/*
 * DateValue: an ASN.1 UTCTime (two-digit year, "yyMMddHHmm[ss]Z" or with an offset), as used by
 * certificate validity dates up to 2049.
 */
using System;
using System.Text;

/// <summary>
/// ASN.1 UTCTime.
/// </summary>
internal sealed class DateValue : Asn1ValueBase
{
	private readonly string text;

	internal DateValue(byte[] contents) : base(ValueKind.UtcTime)
	{
		text = Encoding.ASCII.GetString(contents);
	}

	/// <summary>
	/// The time in UTC. Years 50 to 99 are 1950 to 1999, 00 to 49 are 2000 to 2049 (RFC 5280).
	/// </summary>
	internal DateTime GetTime()
	{
		int year = (text[0] - '0') * 10 + text[1] - '0';
		string full = (year < 50 ? "20" : "19") + text;
		return new TimeString(full).Parse();
	}

	internal override void WriteTo(Asn1Writer output)
	{
		WriteElement(output, 0, (int)ValueKind.UtcTime, Encoding.ASCII.GetBytes(text));
	}

	protected override bool IsEqualTo(Asn1ValueBase other)
	{
		return text == ((DateValue)other).text;
	}

	public override int GetKind()
	{
		return (int)ValueKind.UtcTime;
	}

	public override string ToString()
	{
		return text;
	}
}
