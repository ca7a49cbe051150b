/*
 * Path state: a list of double coordinates, a current point that starts at 0,0, a startNew flag
 * that starts true and a fill mode that starts at Normal.
 */
using System.Collections.Generic;

internal sealed class PathBuilder
{
    internal enum PathVerb : ushort
    {
        /// <summary>
        /// Verbs start at 1, so a zero ushort matches no verb.
        /// </summary>
        Close = 1,
        MoveTo,
        LineTo,
        ArcTo,
        QuadBezTo,
        CubicBezTo
    }

    private List<double> coordinates;

    private double currentX = 0;

    private double currentY = 0;

    private bool startNew = true;

    private PathFillMode fillMode = PathFillMode.Normal;

    public PathBuilder()
    {
    }
}
