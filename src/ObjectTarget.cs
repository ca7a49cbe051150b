/*
 * ObjectTarget: what an ObjectReference points at (its _target field). No member of it is called in
 * this code, so it holds nothing yet.
 */
internal sealed class ObjectTarget
{
}
