/*
 * Width and height pair. The constructor throws ArgumentOutOfRangeException for a negative height
 * before it sets either value; the width is not checked.
 */
using System;
using System.Xml.Serialization;

internal sealed partial class FloatSize
{
    public FloatSize(float c, float x)
    {
        if (x < 0)
        {
            throw new ArgumentOutOfRangeException(StringLookup.sfz(-1029648459), StringLookup.sfz(-1029648450));
        }
        this.SetWidth(c);
        this.SetHeight(x);
    }
    private float width;
    private float height;

    internal void SetWidth(float value)
    {
        width = value;
    }

    internal void SetHeight(float value)
    {
        height = value;
    }
}
