/*
 * EquationSet: the set of equations a node belongs to; the nodes only keep a reference to it.
 */
internal sealed class EquationSet
{
}
