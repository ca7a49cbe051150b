/*
 * Builds a space-separated one-line text from a kind label, three values and a formatted fourth
 * value.
 */
using System;
using System.Text;

internal sealed partial class RecordSummary
{
	private bhe kind;

	private cug source;

	private string key;

	private string name;

	private string description;

	private string reference;

	/// <summary>
	/// Defaults to DateTime.MaxValue until it is set.
	/// </summary>
	private DateTime expires = DateTime.MaxValue;

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder(StringLookup.sfz(-1029301804));
		// None and Customer each get their own label, and every other kind shares a third label.
		stringBuilder.Append((GetKind() == bhe.None) ? StringLookup.sfz(-1029434808) : ((GetKind() == bhe.Customer) ? StringLookup.sfz(-1029356174) : StringLookup.sfz(-1029308232)));
		stringBuilder.Append(' ');
		stringBuilder.Append(GetSource());
		stringBuilder.Append(' ');
		stringBuilder.Append(GetReference());
		stringBuilder.Append(' ');
		stringBuilder.Append(GetName());
		stringBuilder.Append(' ');
		stringBuilder.Append(GetExpiry().ToString(StringLookup.sfz(-1029293375)));
		return stringBuilder.ToString();
	}

	internal bhe GetKind()
	{
		return kind;
	}

	internal cug GetSource()
	{
		return source;
	}

	internal string GetName()
	{
		return name;
	}

	internal string GetReference()
	{
		return reference;
	}

	internal DateTime GetExpiry()
	{
		return expires;
	}
}
