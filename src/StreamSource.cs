/*
 * Both constructors end in waq, and a raw Stream is first wrapped in a StreamBuffer.
 */
using System.IO;

internal sealed partial class StreamSource
{
    private ShapeBase source;
    public StreamSource(ShapeBase value_26)
    {
        waq(value_26);
    }
    public StreamSource(Stream value_28)
    {
        waq(new StreamBuffer(value_28));
    }

    /// <summary>
    /// Takes the source.
    /// </summary>
    private void waq(ShapeBase value)
    {
        source = value;
    }
}
