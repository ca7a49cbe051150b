/*
 * Groups small mutable data holders for measuring and laying out elements: a size result, tree
 * nodes linked by parent and child indexes, per-element state, and row and column keys.
 */
using System;
using System.Collections.Generic;

internal static class ComparisonTables
{
    internal sealed class MeasureResult
    {
        public int Width;
        public int Height;
        /// <summary>
        /// -1 stays until an offset is assigned, which keeps 0 available as a real offset.
        /// </summary>
        public int Offset = -1;
    }

    private sealed class LayoutNode
    {
        public int Depth;
        public int Length;
        /// <summary>
        /// The index fields hold -1 until they are set, so a node with no parent or children is
        /// distinct from one linked at index 0.
        /// </summary>
        public int ParentIndex = -1;
        public int FirstChildIndex = -1;
        public int LastChildIndex = -1;
        public bool IsLeaf;
        public bool IsRoot;
        public bool IsVisited;
        /// <summary>
        /// Children is readonly, so the list can be filled or cleared but never replaced.
        /// </summary>
        public readonly List<LayoutNode> Children = new List<LayoutNode>();
    }

    private sealed class ElementState
    {
        public bool isHidden;
        public bool isEnabled;
        /// <summary>
        /// Each position field starts at -1 so an unset position is never confused with the first
        /// row, column or slot at index 0.
        /// </summary>
        public int rowIndex = -1;
        public int columnIndex = -1;
        public int zOrder = -1;
        public int groupIndex = -1;
        public int siblingIndex = -1;
        public bool isFocusable;
        public string styleName;
    }

    internal sealed class RowKey
    {
        public int Row;
        public int Column;
        public string Label;
    }

    private sealed class ColumnKey
    {
        public int Index;
        public int Priority;
        public string Name;
    }
}
