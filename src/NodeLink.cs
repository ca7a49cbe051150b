/*
 * Constructs a node under a NativeBookmarkCollection parent. The parent is kept in a field and
 * also stored as an ItemWrapper entry, then previous, next and title go to helper calls. Each
 * node also keeps what a writer of /Outlines needs: its destination, colour, style and open state.
 */
using System;
using System.Collections.Generic;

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
            base.parent = parent;
            GetDictionary().Set(StringLookup.sfz(-1029362053), new ItemWrapper(parent));
            SetPrevious(previous);
            SetNext(next);
            SetTitle(title);
        }

        private PropertyBag dictionary;

        private string title;

        private PageLayoutBuilder destination;

        private ColorValue color;

        private OutlineFontStyle style;

        /// <summary>
        /// The sibling before and after this node in its parent, null at either end.
        /// </summary>
        internal NodeLink previous;

        internal NodeLink next;

        /// <summary>
        /// Whether the node shows its children open in the viewer.
        /// </summary>
        internal bool IsOpen;

        /// <summary>
        /// The outline item dictionary of this node.
        /// </summary>
        internal PropertyBag GetDictionary()
        {
            if (dictionary == null)
            {
                dictionary = new PropertyBag();
            }
            return dictionary;
        }

        internal string GetTitle()
        {
            return title;
        }

        internal void SetTitle(string value)
        {
            title = value;
        }

        internal void SetPrevious(NodeLink value)
        {
            previous = value;
        }

        internal void SetNext(NodeLink value)
        {
            next = value;
        }

        /// <summary>
        /// The page, fit mode and location the node opens; null when none was set.
        /// </summary>
        internal PageLayoutBuilder GetDestination()
        {
            return destination;
        }

        internal void SetDestination(PageLayoutBuilder value)
        {
            destination = value;
        }

        /// <summary>
        /// The text colour; the default (empty) ColorValue means none.
        /// </summary>
        internal ColorValue GetColor()
        {
            return color;
        }

        internal void SetColor(ColorValue value)
        {
            color = value;
        }

        internal OutlineFontStyle GetStyle()
        {
            return style;
        }

        internal void SetStyle(OutlineFontStyle value)
        {
            style = value;
        }
    }
