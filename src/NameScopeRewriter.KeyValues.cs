/*
 * Yields what a node holds under one key after unwrapping. Each list entry is yielded, or a lone
 * non-list value, or nothing when the key is absent.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;

internal static partial class NameScopeRewriter
    {
        private static IEnumerable<NodeValue> EnumerateNodes(PropertyBag node)
        {
            NodeValue value = Unwrap(node.Get(StringLookup.sfz(-1029435931)));
            if (value is ValueList items)
            {
                for (int i = 0; i < items.Count(); i++) yield return items[i];
            }
            else if (value != null)
            {
                yield return value;
            }
        }
    }
