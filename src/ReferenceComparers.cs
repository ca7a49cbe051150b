/*
 * Supplies an equality comparer for NodeValue that treats two values as equal only when they are
 * the same object, whatever Equals they override.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class ReferenceComparers
{
    /// <summary>
    /// The comparer.
    /// </summary>
    internal static readonly IEqualityComparer<NodeValue> Instance = new ReferenceComparer();

    private sealed class ReferenceComparer : IEqualityComparer<NodeValue>
    {
        public bool Equals(NodeValue left, NodeValue right)
        {
            return left == right;
        }

        public int GetHashCode(NodeValue value)
        {
            // The identity hash agrees with the reference test even when NodeValue overrides
            // GetHashCode.
            return RuntimeHelpers.GetHashCode(value);
        }
    }
}
