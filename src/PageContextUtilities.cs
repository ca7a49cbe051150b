using System;
using System.Collections.Generic;

internal static class PageContextUtilities
{
    /// <summary>
    /// Matches property bags by reference and hashes with RuntimeHelpers.GetHashCode, which ignores
    /// any overridden GetHashCode, so two distinct bags with equal contents stay separate keys.
    /// </summary>
    private sealed class PageContextComparer : System.Collections.Generic.IEqualityComparer<PropertyBag>
    {
        public bool Equals(PropertyBag first, PropertyBag second)
        {
            return ReferenceEquals(first, second);
        }

        public int GetHashCode(PropertyBag bag)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(bag);
        }
    }
}
