/*
 * ValueHolder2: base of the int-array buffers (IntBuffer).
 */
internal abstract class ValueHolder2
{
}
