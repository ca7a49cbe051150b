/*
 * ShapeLayer: the layer a ShapeElement or Editor belongs to (held only; no member is read).
 */
internal sealed class ShapeLayer
{
}
