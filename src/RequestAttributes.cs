/*
 * Reads an optional boolean flag and an optional number from up to two items. A lone item becomes
 * the flag if it is a boolean, or the number otherwise, and an empty list leaves both null.
 */
using System;

#pragma warning disable
internal sealed partial class RequestAttributes : IdentifiedValue
{
	private BooleanValue authorityFlag;

	private ByteData pathLength;

	private RequestAttributes(NodeList items)
	{
		if (items.GetCount() > 0)
		{
			if (items[0] is BooleanValue)
			{
				authorityFlag = BooleanValue.GetInstance(items[0]);
			}
			else
			{
				pathLength = ByteData.FromObject(items[0]);
			}
			if (items.GetCount() > 1)
			{
				// A second item is read as the number only after a boolean first item, so a number
				// followed by another item throws ArgumentException.
				if (authorityFlag == null)
				{
					throw new ArgumentException(",C=4B?$5:6#05?%;ks| MsPb[ Ms#Mh−Mh³ -|");
				}
				pathLength = ByteData.FromObject(items[1]);
			}
		}
	}

	public override string ToString()
	{
		if (pathLength == null)
		{
			return ",C=4B?$5:6#05?%;ks| Ms⋮EfYx⋮E0nUr⋮Y³E³Mh−Mh³ Ms" + IsAuthority().ToString() + "⋮Y⋮Y⋮I᜗⋮Y᜘᜗⋮Y⋮Y⋮I᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜙-᜕????⋮Y−᜘᜙⋮Y⋮Y⋮Y 9EsYx9E³Mh−Mh³ 5EuZl 7EsZi 7EsYj 7EsYy 4EsZi⋮I᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜙−᜕5E᜕᜙";
		}
		return ",C=4B?$5:6#05?%;ks| Ms⋮EfYx⋮E0nUr⋮Y³E³Mh−Mh³ Ms" + IsAuthority().ToString() + "⋮Y⋮Y⋮I᜗⋮Y᜘᜗⋮Y⋮Y⋮I᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜗᜙Ms3 ᜙⋮Y−᜘᜙⋮Y⋮Y⋮Y 9EsYx9E³Mh−Mh³ Ms" + pathLength.GetValue()?.ToString();
	}

	/// <summary>
	/// Whether the flag is present and true.
	/// </summary>
	internal bool IsAuthority()
	{
		return authorityFlag != null && authorityFlag.IsTrue();
	}

	/// <summary>
	/// SEQUENCE { flag OPTIONAL, number OPTIONAL }.
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return NodeList.Of(authorityFlag, pathLength);
	}
}
