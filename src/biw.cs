/*
 * biw: the state of an equation limit node (Session3); the node only keeps a reference to it.
 */
internal sealed class biw
{
}
