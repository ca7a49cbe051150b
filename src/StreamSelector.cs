/*
 * Wraps a tagged object. Version 0 is read through an ArgumentLoader and any other version through
 * Asn1Set.GetInstance.
 */
using SelectPdf;

internal sealed class StreamSelector : IdentifiedValue
{
	internal StreamSelector(TaggedObject tagged)
	{
		version = tagged.GetVersion();
		if (version == 0)
		{
			ArgumentLoader loader = new ArgumentLoader();
			inner = loader.FromTagged(tagged, false);
			return;
		}
		inner = Asn1Set.GetInstance(tagged, false);
	}

	private IdentifiedValue inner;

	private int version;

	/// <summary>
	/// The choice as an implicitly tagged value (tag 0 names, otherwise a relative name).
	/// </summary>
	public override Asn1ValueBase Identity()
	{
		return new ContextValue(false, version, inner);
	}

	/// <summary>
	/// An empty selector, used to read selectors from tagged values (FromTagged).
	/// </summary>
	internal StreamSelector()
	{
	}

	/// <summary>
	/// The selector a tagged value holds: for an explicit tag the choice is the tagged value inside
	/// it, otherwise the tagged value itself.
	/// </summary>
	internal StreamSelector FromTagged(TaggedObject tagged, bool isExplicit)
	{
		return new StreamSelector(isExplicit ? TaggedObject.GetInstance(tagged.ToEncodedValue()) : tagged);
	}
}
