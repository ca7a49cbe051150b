/*
 * Wraps a NodeValue either directly or together with a parent IndirectObjectId, and compares wrappers by
 * the values they hold. The == operator and Equals accept either a NodeValue or another wrapper,
 * so a wrapper can be compared with a raw value. A wrapper with a parent object id is a PDF indirect
 * reference ("n g R"); a wrapper may also point at a class that stands for a PDF object.
 */
using System;

internal sealed partial class ItemWrapper : NodeValue
{
	private bool isDirect;

	private NodeValue value;

	private IndirectObjectId owner;

	/// <summary>
	/// The object-standing class this wrapper refers to, when built from one.
	/// </summary>
	private ColumnSpecBase spec;

	internal ItemWrapper(NodeValue target)
	{
		if (target == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029610060));
		}
		value = target;
		// Only this constructor marks the wrapper direct, and the parent constructor leaves
		// isDirect false.
		isDirect = true;
	}

	internal ItemWrapper(NodeValue target, IndirectObjectId parent)
	{
		if (target == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029610079));
		}
		if (parent == null)
		{
			throw new ArgumentNullException(StringLookup.Get(-1029610070));
		}
		value = target;
		owner = parent;
	}

	internal ItemWrapper(ColumnSpecBase target)
	{
		if (target == null)
		{
			throw new ArgumentNullException(nameof(target));
		}
		spec = target;
	}

	internal NodeValue GetValue()
	{
		return value;
	}

	internal NodeValue GetTarget()
	{
		return value;
	}

	internal NodeValue GetItem()
	{
		return value;
	}

	internal NodeValue GetBaseDataObject()
	{
		return value;
	}

	/// <summary>
	/// The object id of the value referred to, or null for a direct wrapper.
	/// </summary>
	internal IndirectObjectId GetObjectId()
	{
		return owner;
	}

	public override string ToString()
	{
		string prefix = ((owner != null) ? owner.ToString() : string.Empty);
		return prefix + StringLookup.Get(-1029668252) + GetValue().GetType().Name;
	}

	public static bool operator ==(ItemWrapper wrapper, object other)
	{
		bool result = false;
		// A null left side yields false, even when the right side is null too.
		if (!ReferenceEquals(wrapper, null))
		{
			result = wrapper.Equals(other);
		}
		return result;
	}

	public static bool operator !=(ItemWrapper wrapper, object other)
	{
		return !(wrapper == other);
	}

	public override bool Equals(object other)
	{
		NodeValue otherValue = null;
		ItemWrapper otherWrapper = null;
		bool result = false;
		if (other != null)
		{
			NodeValue asValue = other as NodeValue;
			ItemWrapper asWrapper = other as ItemWrapper;
			if (asValue != null)
			{
				otherValue = asValue;
			}
			else
			{
				otherWrapper = asWrapper;
			}
			// Values are compared with ==, whose meaning depends on NodeValue, and any other
			// object type gives false.
			if (otherValue != null)
			{
				result = GetValue() == otherValue;
			}
			else if (!ReferenceEquals(otherWrapper, null))
			{
				result = otherWrapper.GetValue() == GetValue();
			}
		}
		return result;
	}

	/// <summary>
	/// The object-standing class this wrapper refers to (null when it wraps a value).
	/// </summary>
	internal ColumnSpecBase GetSpec()
	{
		return spec;
	}
}
