/*
 * Lazily yields the property-bag children of a node: one key is read from the node and resolved to
 * a value list, then each entry is resolved and kept only if it is a property bag.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;
using System.Security.Cryptography.X509Certificates;

internal sealed partial class DocumentBuilder
    {
        private static IEnumerable<PropertyBag> EnumerateSubItems(PropertyBag node)
        {
            if (node == null)
            {
                yield break;
            }
            ValueList kids = ResolveValue(null, node.lwx(StringLookup.sfz(-1029363602))) as ValueList;
            // A null node, a key that does not resolve to a list, or entries of other types give
            // fewer items, not an exception.
            if (kids == null)
            {
                yield break;
            }
            for (int i = 0; i < kids.wre(); i++)
            {
                PropertyBag kid = ResolveValue(null, kids[i]) as PropertyBag;
                if (kid != null)
                {
                    yield return kid;
                }
            }
        }
    }
