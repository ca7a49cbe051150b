/*
 * TimeValue: the Time choice of X.509 (a UTCTime or a GeneralizedTime), read from either.
 */
using System;

/// <summary>
/// A time that is either a DateValue (UTCTime) or a TimeString (GeneralizedTime).
/// </summary>
internal sealed class TimeValue : IdentifiedValue
{
	private readonly Asn1ValueBase time;

	private TimeValue(Asn1ValueBase time)
	{
		this.time = time;
	}

	internal static TimeValue FromObject(object obj)
	{
		if (obj == null || obj is TimeValue)
		{
			return (TimeValue)obj;
		}
		if (obj is DateValue || obj is TimeString)
		{
			return new TimeValue((Asn1ValueBase)obj);
		}
		throw new ArgumentException(StringLookup.Get(-1029558298));
	}

	/// <summary>
	/// The time in UTC.
	/// </summary>
	internal DateTime GetTime()
	{
		DateTime value = time is DateValue utc ? utc.GetTime() : ((TimeString)time).Parse();
		return value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : value;
	}

	public override Asn1ValueBase Identity()
	{
		return time;
	}

	internal static TimeValue hhs(object obj)
	{
		return FromObject(obj);
	}
}
