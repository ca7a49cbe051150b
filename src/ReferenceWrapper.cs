/*
 * Wraps a NodeValue either directly or together with a parent TreeNode2, and compares wrappers by
 * the values they hold. The == operator and Equals accept either a NodeValue or another wrapper,
 * so a wrapper can be compared with a raw value.
 */
using System;

internal sealed partial class ReferenceWrapper
{
	private bool isDirect;

	private NodeValue value;

	private TreeNode2 owner;

	internal ReferenceWrapper(NodeValue target)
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

	internal ReferenceWrapper(NodeValue target, TreeNode2 parent)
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

	public override string ToString()
	{
		string prefix = ((owner != null) ? owner.ToString() : string.Empty);
		return prefix + StringLookup.Get(-1029668252) + GetValue().GetType().Name;
	}

	public static bool operator ==(ReferenceWrapper wrapper, object other)
	{
		bool result = false;
		// A null left side yields false, even when the right side is null too.
		if (!ReferenceEquals(wrapper, null))
		{
			result = wrapper.Equals(other);
		}
		return result;
	}

	public static bool operator !=(ReferenceWrapper wrapper, object other)
	{
		return !(wrapper == other);
	}

	public override bool Equals(object other)
	{
		NodeValue otherValue = null;
		ReferenceWrapper otherWrapper = null;
		bool result = false;
		if (other != null)
		{
			NodeValue asValue = other as NodeValue;
			ReferenceWrapper asWrapper = other as ReferenceWrapper;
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
}
