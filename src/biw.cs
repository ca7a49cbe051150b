/*
 * biw: the state of an equation limit node (EquationLimitNode); the node only keeps a reference to it.
 */
internal sealed class biw
{
}
