/*
 * Describes a path as points, one type byte per point, and a fill mode, together with closed,
 * dirty and visible flags. Each constructor chooses a base constructor (fill, node, both or none)
 * and then passes the points, types and fill mode it was given to the matching Configure overload.
 * When no fill mode is passed, the path keeps Alternate and starts visible. The constructor that
 * takes a node and a fill mode chains to the node-only constructor before it configures the fill
 * mode.
 */
using System.Collections.Generic;

/// <summary>
/// Builds a path from points and point types.
/// </summary>
internal sealed partial class PathShape : ControlBase
{
    private List<FloatPoint> points;
    private List<byte> pointTypes;
    private bool isClosed;
    internal bool isDirty;
    private bool isVisible = true;
    private FillMode fillMode = FillMode.Alternate;

    public PathShape()
    {
    }

    public PathShape(FloatPoint[] points, byte[] types)
    {
        Configure(points, types);
    }

    public PathShape(ColorFill fill) : base(fill)
    {
    }

    public PathShape(BrushBase node) : base(node)
    {
    }

    public PathShape(BrushBase node, FillMode fillMode) : this(node)
    {
        Configure(fillMode);
    }

    public PathShape(ColorFill fill, FloatPoint[] points, byte[] types) : base(fill)
    {
        Configure(points, types);
    }

    public PathShape(BrushBase node, FillMode fillMode, FloatPoint[] points, byte[] types) : base(node)
    {
        // Points and types are configured before the fill mode.
        Configure(points, types);
        Configure(fillMode);
    }

    public PathShape(ColorFill fill, BrushBase node, FillMode fillMode) : base(fill, node)
    {
        Configure(fillMode);
    }

    internal PathShape(FillMode fillMode)
    {
        Configure(fillMode);
    }

    /// <summary>
    /// Takes the points and their type bytes (one per point) as the path's.
    /// </summary>
    private void Configure(FloatPoint[] points, byte[] types)
    {
        this.points = new List<FloatPoint>(points);
        pointTypes = new List<byte>(types);
    }

    private void Configure(FillMode fillMode)
    {
        this.fillMode = fillMode;
    }
}
