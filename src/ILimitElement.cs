/*
 * ILimitElement: the node-kind interface of the equation limit node (EquationLimitNode).
 */
internal interface ILimitElement
{
}
