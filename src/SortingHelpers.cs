/*
 * Holds two private helpers: a mutable match record with a name, start and end positions and a
 * list of tags, and a comparer that treats NodeValue instances as equal only when they are the
 * same object.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

internal static class SortingHelpers
{
    private sealed class MatchRecord
    {
        public string Name;
        public int Start;
        public int End;
        public List<string> Tags = new List<string>();
    }

    private sealed class IdentityComparer : IEqualityComparer<NodeValue>
    {
        public bool Equals(NodeValue left, NodeValue right)
        {
            return left == right;
        }

        /// <summary>
        /// The identity hash ignores any GetHashCode override on NodeValue, which keeps it
        /// consistent with the reference test in Equals.
        /// </summary>
        public int GetHashCode(NodeValue value)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
        }
    }
}
