internal sealed partial class ValueBundle
{
	private bool hasValue;

	private bool isUniform;

	private bool isInherited;

	private bool isExplicit;

	/// <summary>
	/// Each constructor packs its arguments in order into a new cfb array for SetValues; only one, two or
	/// four values are accepted.
	/// </summary>
	public ValueBundle(cfb first)
	{
		SetValues(new cfb[] { first });
	}

	public ValueBundle(cfb first, cfb second)
	{
		SetValues(new cfb[] { first, second });
	}

	public ValueBundle(cfb first, cfb second, cfb third, cfb fourth)
	{
		SetValues(new cfb[] { first, second, third, fourth });
	}

	private cfb[] values;

	/// <summary>
	/// Keeps the values; isUniform tells whether all of them are the same value.
	/// </summary>
	private void SetValues(cfb[] items)
	{
		values = items;
		hasValue = true;
		isUniform = true;
		foreach (cfb item in items)
		{
			isUniform &= Equals(item, items[0]);
		}
	}
}
