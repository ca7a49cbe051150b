/*
 * Holds a value of type TValue together with the property key it belongs to. It can take a
 * candidate object either directly or through an optional converter. Every constructor chains to
 * the key-only one, so the key is set before any value or converter.
 */
using System;

internal sealed class ValueHolder<TValue> : IKeyProvider
{
	public ValueHolder(PropertyKey key)
	{
		this.SetContext(key);
	}

	public ValueHolder(PropertyKey key, ValueConverter converter) : this(key)
	{
		this.converter = converter;
	}

	public ValueHolder(PropertyKey key, TValue value) : this(key)
	{
		this.value = value;
	}

	public ValueHolder(PropertyKey key, ValueConverter converter, TValue value) : this(key)
	{
		this.value = value;
		this.converter = converter;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public PropertyKey GetKey()
	{
		return this.key;
	}

	public void SetContext(PropertyKey key)
	{
		this.key = key;
	}

	public TValue GetValue()
	{
		return this.value;
	}

	/// <summary>
	/// Takes the candidate and reports whether it was stored. A candidate already of type TValue is
	/// stored as is. Otherwise the converter, if any, produces the value. With no converter the
	/// method returns false and keeps the old value. A null candidate never passes the type test,
	/// so it reaches the converter. The converter's result must be castable to TValue.
	/// </summary>
	public bool HasKey(object candidate)
	{
		if (candidate is TValue)
		{
			this.value = (TValue)candidate;
			return true;
		}
		if (this.converter != null)
		{
			this.value = (TValue)this.converter.Convert(typeof(TValue), candidate);
			return true;
		}
		return false;
	}

	private readonly ValueConverter converter;

	private TValue value;

	private PropertyKey key;
}
