/*
 * Constructs a node under a NativeBookmarkCollection parent. The parent is kept in a field and
 * also stored as an ItemWrapper entry, then previous, next and title go to helper calls.
 */
using System;

internal class NodeLink : NativeBookmarkCollection
    {
        internal NodeLink(string title, NativeBookmarkCollection parent, NodeLink previous, NodeLink next)
        {
            // Parent is checked before title, so if both are null the parent's exception is
            // thrown.
            if (parent == null)
            {
                throw new ArgumentNullException(StringLookup.sfz(-1029597158));
            }
            if (title == null)
            {
                throw new ArgumentNullException(StringLookup.sfz(-1029597177));
            }
            yie = parent;
            amyl().lwy(StringLookup.sfz(-1029362053), new ItemWrapper(parent));
            __n17b847ddc9eddc7bc7443126(previous);
            __n5f806661992172fd7decee58(next);
            __n17b847ddc9eddc7bc7443126(title);
        }
    }
