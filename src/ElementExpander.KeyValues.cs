/*
 * Yields the values stored under one key of a node, unwrapped first. A list is expanded entry by
 * entry, a single value is yielded alone, and an absent value yields nothing.
 */
using System.Buffers;
using System.Collections.Generic;
using System.Net.Http;
using System.IO.Compression;
using System.Security.Cryptography;
using SelectPdf.Universal;
using System.Security.Cryptography.X509Certificates;

internal static partial class ElementExpander
    {
        private static IEnumerable<NodeValue> EnumerateChildren(PropertyBag node)
        {
            NodeValue value = Unwrap(node.Get(StringLookup.sfz(-1029435931)));
            if (value is ValueList items)
            {
                // List entries are yielded as stored, without being unwrapped themselves.
                for (int i = 0; i < items.Count(); i++)
                {
                    yield return items[i];
                }
            }
            else if (value != null)
            {
                yield return value;
            }
        }

        internal sealed partial class LayoutNode
        {
            /// <summary>
            /// Whether the node has content: a binding to marked content or a kept child.
            /// </summary>
            internal bool agmp()
            {
                return Bindings.Count > 0 || Children.Count > 0;
            }
        }

        private sealed partial class ContextHolder
        {
            /// <summary>
            /// Heading levels are repaired only on the nodes this rebuild created.
            /// </summary>
            internal bool aglv(PropertyBag node)
            {
                return Context.CreatedNodes.Contains(node);
            }
        }
    }
