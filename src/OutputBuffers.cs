/*
 * Holds two parallel growable lists, points and a type byte per point, both created empty.
 */
using System.Collections.Generic;
internal sealed class OutputBuffers
{
    private List<FloatPoint> points;
    private List<byte> pointTypes;

    internal OutputBuffers()
    {
        points = new List<FloatPoint>();
        pointTypes = new List<byte>();
    }
}
