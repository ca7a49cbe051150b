/// <summary>
/// Holds an equality comparer for NodeValue that treats two values as equal only when they are the
/// same instance.
/// </summary>
internal static class ReferenceComparers2
{
	private sealed class ReferenceEqualityComparer : System.Collections.Generic.IEqualityComparer<NodeValue>
	{
		/// <summary>
		/// Compares two instances by reference.
		/// </summary>
		public bool Equals(NodeValue left, NodeValue right)
		{
			return left == right;
		}

		/// <summary>
		/// Gets the identity hash code of the given object.
		/// </summary>
		public int GetHashCode(NodeValue value)
		{
			// The identity hash ignores any overridden GetHashCode, which keeps it consistent with
			// the reference test in Equals.
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
		}
	}
}
