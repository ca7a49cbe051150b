/*
 * Keeps text layout state for a line source: offsets, bounds, scale, font, fill, node and a depth
 * counter, plus a stack of LineTextState entries. It starts enabled.
 */
using System.Collections.Generic;

internal sealed class GraphicsStateStack : ConfigSource
{
    private ContentGraphics _layoutEngine;
    private bool _isOpen;
    private LineTextSource _source;
    private int _depth;
    private float _offsetX;
    private float _offsetY;
    private Rect _bounds;
    private ViewHost _host;
    private AssetIndex _assets;
    private BrushBase _node;
    private ColorFill _fill;
    private FontBase _font;
    private LayoutData _layout;
    private float _scale;
    private Stack<LineTextState> _states = new Stack<LineTextState>();
    private bool _isEnabled = true;

    public GraphicsStateStack(LineTextSource source)
        : base(source)
    {
    }

    /// <summary>
    /// The item placed by this source: its view host at its bounds.
    /// </summary>
    protected override PositionedItem BuildResult(dpk context)
    {
        return new PositionedItem(_host, _bounds);
    }
}
