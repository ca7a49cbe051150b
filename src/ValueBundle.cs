internal sealed partial class ValueBundle
{
	private bool hasValue;

	private bool isUniform;

	private bool isInherited;

	private bool isExplicit;

	/// <summary>
	/// Each constructor packs its arguments in order into a new cfb array for pax; only one, two or
	/// four values are accepted.
	/// </summary>
	public ValueBundle(cfb first)
	{
		pax(new cfb[] { first });
	}

	public ValueBundle(cfb first, cfb second)
	{
		pax(new cfb[] { first, second });
	}

	public ValueBundle(cfb first, cfb second, cfb third, cfb fourth)
	{
		pax(new cfb[] { first, second, third, fourth });
	}
}
