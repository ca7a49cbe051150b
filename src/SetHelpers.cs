/*
 * SetHelpers (moved unchanged out of HtmlToPdf_Lib_NET_Standard.cs, which is not compiled yet).
 */
internal static class SetHelpers
{
    /// <summary>
    /// A mutable scratch record for a walk: found paths collect in Paths while CurrentNode, Depth
    /// and Index track the position.
    /// </summary>
    private sealed class TraversalState
    {
        public readonly System.Collections.Generic.List<int[]> Paths = new System.Collections.Generic.List<int[]>();
        public ContentAnalyzer.Match2 CurrentNode;
        public int Depth;
        public int Index;

        public TraversalState()
        {
        }
    }

    /// <summary>
    /// Objects compare by identity and hash with RuntimeHelpers.GetHashCode, so the hash agrees
    /// with ReferenceEquals even when the types override Equals or GetHashCode. Two nulls count as
    /// equal.
    /// </summary>
    internal sealed class ReferenceComparer : System.Collections.Generic.IEqualityComparer<PropertyBag>, System.Collections.Generic.IEqualityComparer<ContentStream2>
    {
        public static readonly SetHelpers.ReferenceComparer Instance = new SetHelpers.ReferenceComparer();
        /// <summary>
        /// This is the same object as Instance, so either field can be used.
        /// </summary>
        public static readonly SetHelpers.ReferenceComparer DefaultInstance = Instance;

        public bool Equals(PropertyBag left, PropertyBag right)
        {
            return object.ReferenceEquals(left, right);
        }

        public int GetHashCode(PropertyBag value)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
        }

        public bool Equals(ContentStream2 left, ContentStream2 right)
        {
            return object.ReferenceEquals(left, right);
        }

        public int GetHashCode(ContentStream2 value)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
        }
    }
}
