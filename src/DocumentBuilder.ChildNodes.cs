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
            ValueList kids = ResolveValue(null, node.Get(StringLookup.sfz(-1029363602))) as ValueList;
            // A null node, a key that does not resolve to a list, or entries of other types give
            // fewer items, not an exception.
            if (kids == null)
            {
                yield break;
            }
            for (int i = 0; i < kids.Count(); i++)
            {
                PropertyBag kid = ResolveValue(null, kids[i]) as PropertyBag;
                if (kid != null)
                {
                    yield return kid;
                }
            }
        }

        private sealed partial class OrderComparison
        {
            /// <summary>
            /// Orders parent-tree entries by their number.
            /// </summary>
            internal int agkl(KeyValuePair<int, NodeValue> left, KeyValuePair<int, NodeValue> right)
            {
                return left.Key.CompareTo(right.Key);
            }
        }

        private sealed partial class PendingEntry
        {
            /// <summary>
            /// Whether the MCID has a slot in the link image.
            /// </summary>
            internal bool aglr(int mcid)
            {
                return SortedSlots.ContainsKey(mcid);
            }

            /// <summary>
            /// Places the new MCID of unmarked content beside a neighbouring one (TryAddSortedEntry).
            /// </summary>
            internal bool aglr(ComparisonTables.MeasureResult measure)
            {
                return TryAddSortedEntry(Record, SortedSlots, measure);
            }
        }
    }
