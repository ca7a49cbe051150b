/*
 * Supplies a comparer that treats two NodeValue references as equal only when they are the very
 * same object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class ComparerHolder
{
	private sealed class IdentityComparer : IEqualityComparer<NodeValue>
	{
		public bool Equals(NodeValue left, NodeValue right)
		{
			return left == right;
		}

		public int GetHashCode(NodeValue value)
		{
			return RuntimeHelpers.GetHashCode(value);
		}
	}
}
